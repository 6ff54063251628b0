/*
 * Edits one item's purchase and sell price in one currency, or leaves the item on its base prices
 * converted by rate. The constructor reads the item's VAT rate ID and the ItemPrices row for the
 * item and currency. If a row exists, it switches to currency prices and fills both net and gross
 * boxes, treating the stored values as net or gross by Ustawienia.PricesMode. Key-up handlers keep
 * each net/gross pair in step through VatHelper. The host reads UseBasePrices, SellPrice and
 * PurchasePrice, after calling ValidateInput.
 */
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Currencies;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn.Forms.Articles
{
    public class ucItemPrices : UserControl
    {
        private int m_itemID;
        /// <summary>
        /// Read once in the constructor; every net/gross conversion in this control uses it.
        /// </summary>
        private int m_vatID;

        private Currency m_curr;
        public Currency Currency
        {
            get { return m_curr; }
            set { m_curr = value; }
        }

        private magazyn.Controls.LMTextBox txtSellPriceGross;
        private magazyn.Controls.LMTextBox txtPurchasePriceGross;
        private Label lblSellPriceNet;
        private Label lblBuyPriceNet;
        private Label lblMarzaProc;
        private Label lblNarzutProc;
        private magazyn.Controls.LMTextBox txtDomyslnaMarza;
        private Label lblDomyslnaMarza;
        private magazyn.Controls.LMTextBox txtDomylsnyNarzut;
        private Label lblDomyslnyNarzut;
        private magazyn.Controls.LMTextBox txtSellPriceNet;
        private Label lblCenaSprzedazy;
        private magazyn.Controls.LMTextBox txtPurchasePriceNet;
        private Label lblCenaZakupu;
        private Label lblSellPriceGross;
        private Label lblBuyPriceGross;

        /// <summary>
        /// Returns the box on the same side, net or gross, that the constructor loads from the
        /// database column, so a value saved back needs no conversion.
        /// </summary>
        public decimal SellPrice
        {
            get
            {
                if (Ustawienia.PricesMode == PricesModes.Netto)
                    return txtSellPriceNet.DecValue;
                else
                    return txtSellPriceGross.DecValue;
            }
        }

        public decimal PurchasePrice
        {
            get
            {
                if (Ustawienia.PricesMode == PricesModes.Netto)
                    return txtPurchasePriceNet.DecValue;
                else
                    return txtPurchasePriceGross.DecValue;
            }
        }

        private RadioButton rbUseBasePrices;
        private RadioButton rbUseCurrencyPrices;

        /// <summary>
        /// True by designer default; it becomes false only when a stored price row exists or the
        /// user picks the other button.
        /// </summary>
        public bool UseBasePrices
        {
            get
            {
                return rbUseBasePrices.Checked;
            }
        }

        public ucItemPrices(int itemID, Currency curr, decimal narzut, decimal marza)
        {
            Currency = curr;
            m_itemID = itemID;
            m_vatID = ArticlesDAO.Instance.GetVateRateID(itemID);

            InitializeComponent();
            // Runs after InitializeComponent because the controls must exist to be translated.
            T.Translate(this.Controls);

            // These two boxes and their labels are hidden and read-only in the designer, so the
            // values are only held, not shown.
            txtDomylsnyNarzut.Value = narzut;
            txtDomyslnaMarza.Value = marza;

            using (dbReader reader = new dbReader(dbReaderTypes.Query, "SELECT * FROM ItemPrices WHERE IDItem = @ID AND IDCurrency = @CurrID",
                db.Pars("@ID", itemID, "@CurrID", curr.ID)))
            {
                // With no row, the base-price button stays checked and the four price boxes keep
                // their designer value of 0 and stay disabled.
                if (reader.Read())
                {
                    // Checking this raises CheckedChanged, which enables the four price boxes the
                    // designer disabled.
                    rbUseCurrencyPrices.Checked = true;

                    // In gross mode the stored columns are gross prices and the net boxes are
                    // derived; in net mode it is the other way round.
                    if (Ustawienia.PricesMode == PricesModes.Brutto)
                    {
                        txtPurchasePriceGross.Value = reader.ColumnDec("PurchasePrice");
                        txtPurchasePriceNet.Value = VatHelper.Instance.ToNettoByIDAcc(txtPurchasePriceGross.DecValue, m_vatID);

                        txtSellPriceGross.Value = reader.ColumnDec("SellPrice");
                        txtSellPriceNet.Value = VatHelper.Instance.ToNettoByIDAcc(txtSellPriceGross.DecValue, m_vatID);
                    }
                    else
                    {
                        txtPurchasePriceNet.Value = reader.ColumnDec("PurchasePrice");
                        txtPurchasePriceGross.Value = VatHelper.Instance.ToGrossByIDAcc(txtPurchasePriceNet.DecValue, m_vatID);

                        txtSellPriceNet.Value = reader.ColumnDec("SellPrice");
                        txtSellPriceGross.Value = VatHelper.Instance.ToGrossByIDAcc(txtSellPriceNet.DecValue, m_vatID);
                    }
                }
            }
        }

        /// <summary>
        /// Each pair is brought into step only on KeyUp in the edited box; the other box is
        /// overwritten from the edited one with the item's VAT rate.
        /// </summary>
        private void txtSellPriceNet_KeyUp(object sender, KeyEventArgs e)
        {
            txtSellPriceGross.Value = VatHelper.Instance.ToGrossByIDAcc(txtSellPriceNet.DecValue, m_vatID);
        }

        private void txtPurchasePriceNet_KeyUp(object sender, KeyEventArgs e)
        {
            txtPurchasePriceGross.Value = VatHelper.Instance.ToGrossByIDAcc(txtPurchasePriceNet.DecValue, m_vatID);
        }

        private void txtPurchasePriceGross_KeyUp(object sender, KeyEventArgs e)
        {
            txtPurchasePriceNet.Value = VatHelper.Instance.ToNettoByIDAcc(txtPurchasePriceGross.DecValue, m_vatID);
        }

        private void txtSellPriceGross_KeyUp(object sender, KeyEventArgs e)
        {
            txtSellPriceNet.Value = VatHelper.Instance.ToNettoByIDAcc(txtSellPriceGross.DecValue, m_vatID);
        }

        /// <summary>
        /// Checks the boxes in a fixed order and stops at the first one with a format error,
        /// setting the message on that box only; earlier errors on the provider are not cleared
        /// here.
        /// </summary>
        public bool ValidateInput(ErrorProvider errorP)
        {
            if (txtSellPriceGross.FormatError)
            {
                errorP.SetError(txtSellPriceGross, T.R("Błędna wartość"));

                return false;
            }

            if (txtSellPriceNet.FormatError)
            {
                errorP.SetError(txtSellPriceNet, T.R("Błędna wartość"));

                return false;
            }

            if (txtPurchasePriceGross.FormatError)
            {
                errorP.SetError(txtPurchasePriceGross, T.R("Błędna wartość"));

                return false;
            }

            if (txtPurchasePriceNet.FormatError)
            {
                errorP.SetError(txtPurchasePriceNet, T.R("Błędna wartość"));

                return false;
            }
           
            return true;
        }

        /// <summary>
        /// The radio buttons share a container, so switching either way fires this and enables the
        /// four price boxes only for currency prices.
        /// </summary>
        private void rbUseCurrencyPrices_CheckedChanged(object sender, EventArgs e)
        {
            txtPurchasePriceGross.Enabled = txtPurchasePriceNet.Enabled = txtSellPriceGross.Enabled = txtSellPriceNet.Enabled = rbUseCurrencyPrices.Checked;
        }

        #region windows generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The four price boxes accept no negative values, while the hidden markup and margin boxes
        /// do; the net boxes bind read-only and the gross boxes read and write.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSellPriceGross = new System.Windows.Forms.Label();
            this.lblBuyPriceGross = new System.Windows.Forms.Label();
            this.lblSellPriceNet = new System.Windows.Forms.Label();
            this.lblBuyPriceNet = new System.Windows.Forms.Label();
            this.lblMarzaProc = new System.Windows.Forms.Label();
            this.lblNarzutProc = new System.Windows.Forms.Label();
            this.lblDomyslnaMarza = new System.Windows.Forms.Label();
            this.lblDomyslnyNarzut = new System.Windows.Forms.Label();
            this.lblCenaSprzedazy = new System.Windows.Forms.Label();
            this.lblCenaZakupu = new System.Windows.Forms.Label();
            this.rbUseBasePrices = new System.Windows.Forms.RadioButton();
            this.rbUseCurrencyPrices = new System.Windows.Forms.RadioButton();
            this.txtSellPriceGross = new magazyn.Controls.LMTextBox();
            this.txtPurchasePriceGross = new magazyn.Controls.LMTextBox();
            this.txtDomyslnaMarza = new magazyn.Controls.LMTextBox();
            this.txtDomylsnyNarzut = new magazyn.Controls.LMTextBox();
            this.txtSellPriceNet = new magazyn.Controls.LMTextBox();
            this.txtPurchasePriceNet = new magazyn.Controls.LMTextBox();
            this.SuspendLayout();
            // 
            // lblSellPriceGross
            // 
            this.lblSellPriceGross.AutoSize = true;
            this.lblSellPriceGross.Location = new System.Drawing.Point(374, 95);
            this.lblSellPriceGross.Name = "lblSellPriceGross";
            this.lblSellPriceGross.Size = new System.Drawing.Size(34, 13);
            this.lblSellPriceGross.TabIndex = 332;
            this.lblSellPriceGross.Text = "brutto";
            // 
            // lblBuyPriceGross
            // 
            this.lblBuyPriceGross.AutoSize = true;
            this.lblBuyPriceGross.Location = new System.Drawing.Point(374, 72);
            this.lblBuyPriceGross.Name = "lblBuyPriceGross";
            this.lblBuyPriceGross.Size = new System.Drawing.Size(34, 13);
            this.lblBuyPriceGross.TabIndex = 331;
            this.lblBuyPriceGross.Text = "brutto";
            // 
            // lblSellPriceNet
            // 
            this.lblSellPriceNet.AutoSize = true;
            this.lblSellPriceNet.Location = new System.Drawing.Point(210, 95);
            this.lblSellPriceNet.Name = "lblSellPriceNet";
            this.lblSellPriceNet.Size = new System.Drawing.Size(31, 13);
            this.lblSellPriceNet.TabIndex = 330;
            this.lblSellPriceNet.Text = "netto";
            // 
            // lblBuyPriceNet
            // 
            this.lblBuyPriceNet.AutoSize = true;
            this.lblBuyPriceNet.Location = new System.Drawing.Point(210, 72);
            this.lblBuyPriceNet.Name = "lblBuyPriceNet";
            this.lblBuyPriceNet.Size = new System.Drawing.Size(31, 13);
            this.lblBuyPriceNet.TabIndex = 329;
            this.lblBuyPriceNet.Text = "netto";
            // 
            // lblMarzaProc
            // 
            this.lblMarzaProc.AutoSize = true;
            this.lblMarzaProc.Location = new System.Drawing.Point(396, 119);
            this.lblMarzaProc.Name = "lblMarzaProc";
            this.lblMarzaProc.Size = new System.Drawing.Size(15, 13);
            this.lblMarzaProc.TabIndex = 328;
            this.lblMarzaProc.Text = "%";
            this.lblMarzaProc.Visible = false;
            // 
            // lblNarzutProc
            // 
            this.lblNarzutProc.AutoSize = true;
            this.lblNarzutProc.Location = new System.Drawing.Point(210, 119);
            this.lblNarzutProc.Name = "lblNarzutProc";
            this.lblNarzutProc.Size = new System.Drawing.Size(15, 13);
            this.lblNarzutProc.TabIndex = 323;
            this.lblNarzutProc.Text = "%";
            this.lblNarzutProc.Visible = false;
            // 
            // lblDomyslnaMarza
            // 
            this.lblDomyslnaMarza.Location = new System.Drawing.Point(229, 119);
            this.lblDomyslnaMarza.Name = "lblDomyslnaMarza";
            this.lblDomyslnaMarza.Size = new System.Drawing.Size(87, 13);
            this.lblDomyslnaMarza.TabIndex = 327;
            this.lblDomyslnaMarza.Text = "Domyślna marża:";
            this.lblDomyslnaMarza.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDomyslnaMarza.Visible = false;
            // 
            // lblDomyslnyNarzut
            // 
            this.lblDomyslnyNarzut.Location = new System.Drawing.Point(27, 119);
            this.lblDomyslnyNarzut.Name = "lblDomyslnyNarzut";
            this.lblDomyslnyNarzut.Size = new System.Drawing.Size(87, 13);
            this.lblDomyslnyNarzut.TabIndex = 326;
            this.lblDomyslnyNarzut.Text = "Domyślny narzut:";
            this.lblDomyslnyNarzut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDomyslnyNarzut.Visible = false;
            // 
            // lblCenaSprzedazy
            // 
            this.lblCenaSprzedazy.Location = new System.Drawing.Point(26, 95);
            this.lblCenaSprzedazy.Name = "lblCenaSprzedazy";
            this.lblCenaSprzedazy.Size = new System.Drawing.Size(93, 13);
            this.lblCenaSprzedazy.TabIndex = 325;
            this.lblCenaSprzedazy.Text = "Cena sprzedaży:";
            this.lblCenaSprzedazy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCenaZakupu
            // 
            this.lblCenaZakupu.Location = new System.Drawing.Point(26, 72);
            this.lblCenaZakupu.Name = "lblCenaZakupu";
            this.lblCenaZakupu.Size = new System.Drawing.Size(89, 13);
            this.lblCenaZakupu.TabIndex = 324;
            this.lblCenaZakupu.Text = "Cena zakupu:";
            this.lblCenaZakupu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbUseBasePrices
            // 
            this.rbUseBasePrices.AutoSize = true;
            this.rbUseBasePrices.Checked = true;
            this.rbUseBasePrices.Location = new System.Drawing.Point(29, 12);
            this.rbUseBasePrices.Name = "rbUseBasePrices";
            this.rbUseBasePrices.Size = new System.Drawing.Size(250, 17);
            this.rbUseBasePrices.TabIndex = 333;
            this.rbUseBasePrices.TabStop = true;
            this.rbUseBasePrices.Text = "Używaj cen bazowych (przeliczonych po kursie)";
            this.rbUseBasePrices.UseVisualStyleBackColor = true;
            // 
            // rbUseCurrencyPrices
            // 
            this.rbUseCurrencyPrices.AutoSize = true;
            this.rbUseCurrencyPrices.Location = new System.Drawing.Point(29, 35);
            this.rbUseCurrencyPrices.Name = "rbUseCurrencyPrices";
            this.rbUseCurrencyPrices.Size = new System.Drawing.Size(188, 17);
            this.rbUseCurrencyPrices.TabIndex = 334;
            this.rbUseCurrencyPrices.Text = "Używaj poniższych cen w walucie:";
            this.rbUseCurrencyPrices.UseVisualStyleBackColor = true;
            this.rbUseCurrencyPrices.CheckedChanged += new System.EventHandler(this.rbUseCurrencyPrices_CheckedChanged);
            // 
            // txtSellPriceGross
            // 
            this.txtSellPriceGross.BackColor = System.Drawing.SystemColors.Window;
            this.txtSellPriceGross.BindIfNotEnabled = true;
            this.txtSellPriceGross.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtSellPriceGross.CustomBinder = null;
            this.txtSellPriceGross.Enabled = false;
            this.txtSellPriceGross.FormatError = false;
            this.txtSellPriceGross.Location = new System.Drawing.Point(289, 92);
            this.txtSellPriceGross.Mandatory = false;
            this.txtSellPriceGross.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtSellPriceGross.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtSellPriceGross.Name = "txtSellPriceGross";
            this.txtSellPriceGross.Precision = 0;
            this.txtSellPriceGross.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtSellPriceGross.Size = new System.Drawing.Size(83, 20);
            this.txtSellPriceGross.TabIndex = 320;
            this.txtSellPriceGross.Tag = "";
            this.txtSellPriceGross.TextAlign = HorizontalAlignment.Right;
            this.txtSellPriceGross.ToolTip = null;
            this.txtSellPriceGross.ToolTipDuration = 3000;
            this.txtSellPriceGross.Value = 0m;
            this.txtSellPriceGross.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtSellPriceGross.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSellPriceGross_KeyUp);
            // 
            // txtPurchasePriceGross
            // 
            this.txtPurchasePriceGross.BackColor = System.Drawing.SystemColors.Window;
            this.txtPurchasePriceGross.BindIfNotEnabled = true;
            this.txtPurchasePriceGross.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtPurchasePriceGross.CustomBinder = null;
            this.txtPurchasePriceGross.Enabled = false;
            this.txtPurchasePriceGross.FormatError = false;
            this.txtPurchasePriceGross.Location = new System.Drawing.Point(289, 69);
            this.txtPurchasePriceGross.Mandatory = false;
            this.txtPurchasePriceGross.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtPurchasePriceGross.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPurchasePriceGross.Name = "txtPurchasePriceGross";
            this.txtPurchasePriceGross.Precision = 0;
            this.txtPurchasePriceGross.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtPurchasePriceGross.Size = new System.Drawing.Size(83, 20);
            this.txtPurchasePriceGross.TabIndex = 318;
            this.txtPurchasePriceGross.Tag = "";
            this.txtPurchasePriceGross.TextAlign = HorizontalAlignment.Right;
            this.txtPurchasePriceGross.ToolTip = null;
            this.txtPurchasePriceGross.ToolTipDuration = 3000;
            this.txtPurchasePriceGross.Value = 0m;
            this.txtPurchasePriceGross.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtPurchasePriceGross.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPurchasePriceGross_KeyUp);
            // 
            // txtDomyslnaMarza
            // 
            this.txtDomyslnaMarza.BackColor = System.Drawing.SystemColors.Control;
            this.txtDomyslnaMarza.BindIfNotEnabled = true;
            this.txtDomyslnaMarza.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtDomyslnaMarza.CustomBinder = null;
            this.txtDomyslnaMarza.FormatError = false;
            this.txtDomyslnaMarza.Location = new System.Drawing.Point(313, 116);
            this.txtDomyslnaMarza.Mandatory = false;
            this.txtDomyslnaMarza.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtDomyslnaMarza.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtDomyslnaMarza.Name = "txtDomyslnaMarza";
            this.txtDomyslnaMarza.Precision = 0;
            this.txtDomyslnaMarza.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtDomyslnaMarza.ReadOnly = true;
            this.txtDomyslnaMarza.Size = new System.Drawing.Size(83, 20);
            this.txtDomyslnaMarza.TabIndex = 322;
            this.txtDomyslnaMarza.Tag = "";
            this.txtDomyslnaMarza.TextAlign = HorizontalAlignment.Right;
            this.txtDomyslnaMarza.ToolTip = null;
            this.txtDomyslnaMarza.ToolTipDuration = 3000;
            this.txtDomyslnaMarza.Value = 0m;
            this.txtDomyslnaMarza.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtDomyslnaMarza.Visible = false;
            // 
            // txtDomylsnyNarzut
            // 
            this.txtDomylsnyNarzut.BackColor = System.Drawing.SystemColors.Control;
            this.txtDomylsnyNarzut.BindIfNotEnabled = true;
            this.txtDomylsnyNarzut.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtDomylsnyNarzut.CustomBinder = null;
            this.txtDomylsnyNarzut.FormatError = false;
            this.txtDomylsnyNarzut.Location = new System.Drawing.Point(119, 116);
            this.txtDomylsnyNarzut.Mandatory = false;
            this.txtDomylsnyNarzut.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtDomylsnyNarzut.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtDomylsnyNarzut.Name = "txtDomylsnyNarzut";
            this.txtDomylsnyNarzut.Precision = 0;
            this.txtDomylsnyNarzut.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtDomylsnyNarzut.ReadOnly = true;
            this.txtDomylsnyNarzut.Size = new System.Drawing.Size(89, 20);
            this.txtDomylsnyNarzut.TabIndex = 321;
            this.txtDomylsnyNarzut.Tag = "";
            this.txtDomylsnyNarzut.TextAlign = HorizontalAlignment.Right;
            this.txtDomylsnyNarzut.ToolTip = null;
            this.txtDomylsnyNarzut.ToolTipDuration = 3000;
            this.txtDomylsnyNarzut.Value = 0m;
            this.txtDomylsnyNarzut.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtDomylsnyNarzut.Visible = false;
            // 
            // txtSellPriceNet
            // 
            this.txtSellPriceNet.BackColor = System.Drawing.SystemColors.Window;
            this.txtSellPriceNet.BindIfNotEnabled = true;
            this.txtSellPriceNet.BindingMode = magazyn.Logika.Binding.BindingModes.OnlyRead;
            this.txtSellPriceNet.CustomBinder = null;
            this.txtSellPriceNet.Enabled = false;
            this.txtSellPriceNet.FormatError = false;
            this.txtSellPriceNet.Location = new System.Drawing.Point(119, 92);
            this.txtSellPriceNet.Mandatory = false;
            this.txtSellPriceNet.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtSellPriceNet.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtSellPriceNet.Name = "txtSellPriceNet";
            this.txtSellPriceNet.Precision = 0;
            this.txtSellPriceNet.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtSellPriceNet.Size = new System.Drawing.Size(89, 20);
            this.txtSellPriceNet.TabIndex = 319;
            this.txtSellPriceNet.Tag = "";
            this.txtSellPriceNet.TextAlign = HorizontalAlignment.Right;
            this.txtSellPriceNet.ToolTip = null;
            this.txtSellPriceNet.ToolTipDuration = 3000;
            this.txtSellPriceNet.Value = 0m;
            this.txtSellPriceNet.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtSellPriceNet.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSellPriceNet_KeyUp);
            // 
            // txtPurchasePriceNet
            // 
            this.txtPurchasePriceNet.BackColor = System.Drawing.SystemColors.Window;
            this.txtPurchasePriceNet.BindIfNotEnabled = true;
            this.txtPurchasePriceNet.BindingMode = magazyn.Logika.Binding.BindingModes.OnlyRead;
            this.txtPurchasePriceNet.CustomBinder = null;
            this.txtPurchasePriceNet.Enabled = false;
            this.txtPurchasePriceNet.FormatError = false;
            this.txtPurchasePriceNet.Location = new System.Drawing.Point(119, 69);
            this.txtPurchasePriceNet.Mandatory = false;
            this.txtPurchasePriceNet.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtPurchasePriceNet.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPurchasePriceNet.Name = "txtPurchasePriceNet";
            this.txtPurchasePriceNet.Precision = 0;
            this.txtPurchasePriceNet.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtPurchasePriceNet.Size = new System.Drawing.Size(89, 20);
            this.txtPurchasePriceNet.TabIndex = 317;
            this.txtPurchasePriceNet.Tag = "";
            this.txtPurchasePriceNet.TextAlign = HorizontalAlignment.Right;
            this.txtPurchasePriceNet.ToolTip = null;
            this.txtPurchasePriceNet.ToolTipDuration = 3000;
            this.txtPurchasePriceNet.Value = 0m;
            this.txtPurchasePriceNet.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtPurchasePriceNet.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPurchasePriceNet_KeyUp);
            // 
            // ucItemPrices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbUseCurrencyPrices);
            this.Controls.Add(this.rbUseBasePrices);
            this.Controls.Add(this.lblSellPriceGross);
            this.Controls.Add(this.lblBuyPriceGross);
            this.Controls.Add(this.txtSellPriceGross);
            this.Controls.Add(this.txtPurchasePriceGross);
            this.Controls.Add(this.lblSellPriceNet);
            this.Controls.Add(this.lblBuyPriceNet);
            this.Controls.Add(this.lblMarzaProc);
            this.Controls.Add(this.lblNarzutProc);
            this.Controls.Add(this.txtDomyslnaMarza);
            this.Controls.Add(this.lblDomyslnaMarza);
            this.Controls.Add(this.txtDomylsnyNarzut);
            this.Controls.Add(this.lblDomyslnyNarzut);
            this.Controls.Add(this.txtSellPriceNet);
            this.Controls.Add(this.lblCenaSprzedazy);
            this.Controls.Add(this.txtPurchasePriceNet);
            this.Controls.Add(this.lblCenaZakupu);
            this.Name = "ucItemPrices";
            this.Size = new System.Drawing.Size(458, 149);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
