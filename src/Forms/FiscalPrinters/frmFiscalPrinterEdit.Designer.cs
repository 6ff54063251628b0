namespace magazyn.Forms.FiscalPrinters
{
    partial class frmFiscalPrinterEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblName = new System.Windows.Forms.Label();
            this.rbNetwork = new System.Windows.Forms.RadioButton();
            this.rbCom = new System.Windows.Forms.RadioButton();
            this.lblHost = new System.Windows.Forms.Label();
            this.grpNetwork = new System.Windows.Forms.GroupBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new magazyn.Controls.LMTextBox();
            this.txtHost = new magazyn.Controls.LMTextBox();
            this.grpCom = new System.Windows.Forms.GroupBox();
            this.btnComSearch = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbControl = new magazyn.Controls.LMComboBox();
            this.txtComTimeout = new magazyn.Controls.LMTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbPairity = new magazyn.Controls.LMComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbBitStop = new magazyn.Controls.LMComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbBaudRate = new magazyn.Controls.LMComboBox();
            this.cmbDataBits = new magazyn.Controls.LMComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCom = new magazyn.Controls.LMComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtName = new magazyn.Controls.LMTextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnVatRates = new System.Windows.Forms.Button();
            this.cmbProtocol = new magazyn.Controls.LMComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnCancelTransaction = new System.Windows.Forms.Button();
            this.grpPointOfSale = new System.Windows.Forms.GroupBox();
            this.txtPointOfSale = new magazyn.Controls.LMTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkPointOfSale = new System.Windows.Forms.CheckBox();
            this.grpNetwork.SuspendLayout();
            this.grpCom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpPointOfSale.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(53, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(100, 20);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Nazwa drukarki:";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbNetwork
            // 
            this.rbNetwork.AutoSize = true;
            this.rbNetwork.Location = new System.Drawing.Point(64, 71);
            this.rbNetwork.Name = "rbNetwork";
            this.rbNetwork.Size = new System.Drawing.Size(129, 17);
            this.rbNetwork.TabIndex = 2;
            this.rbNetwork.Text = "Połączenie przez sieć";
            this.rbNetwork.UseVisualStyleBackColor = true;
            this.rbNetwork.CheckedChanged += new System.EventHandler(this.rbNetwork_CheckedChanged);
            // 
            // rbCom
            // 
            this.rbCom.AutoSize = true;
            this.rbCom.Checked = true;
            this.rbCom.Location = new System.Drawing.Point(66, 156);
            this.rbCom.Name = "rbCom";
            this.rbCom.Size = new System.Drawing.Size(214, 17);
            this.rbCom.TabIndex = 4;
            this.rbCom.TabStop = true;
            this.rbCom.Text = "Połączenie przez port szeregowy / USB";
            this.rbCom.UseVisualStyleBackColor = true;
            this.rbCom.CheckedChanged += new System.EventHandler(this.rbCom_CheckedChanged);
            // 
            // lblHost
            // 
            this.lblHost.Location = new System.Drawing.Point(-2, 19);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(118, 20);
            this.lblHost.TabIndex = 5;
            this.lblHost.Text = "adres IP drukarki:";
            this.lblHost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpNetwork
            // 
            this.grpNetwork.Controls.Add(this.lblPort);
            this.grpNetwork.Controls.Add(this.txtPort);
            this.grpNetwork.Controls.Add(this.txtHost);
            this.grpNetwork.Controls.Add(this.lblHost);
            this.grpNetwork.Location = new System.Drawing.Point(56, 74);
            this.grpNetwork.Name = "grpNetwork";
            this.grpNetwork.Size = new System.Drawing.Size(482, 77);
            this.grpNetwork.TabIndex = 3;
            this.grpNetwork.TabStop = false;
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(16, 45);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(100, 20);
            this.lblPort.TabIndex = 7;
            this.lblPort.Text = "numer portu:";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPort
            // 
            this.txtPort.BackColor = System.Drawing.Color.MistyRose;
            this.txtPort.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtPort.CustomBinder = null;
            this.txtPort.FormatError = false;
            this.txtPort.Location = new System.Drawing.Point(122, 46);
            this.txtPort.Mandatory = true;
            this.txtPort.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtPort.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtPort.Name = "txtPort";
            this.txtPort.Precision = 0;
            this.txtPort.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtPort.Size = new System.Drawing.Size(123, 20);
            this.txtPort.TabIndex = 1;
            this.txtPort.Tag = "Port";
            this.txtPort.Text = "6666";
            this.txtPort.Value = 6666;
            this.txtPort.ValueType = magazyn.Controls.ValueTypes.Int;
            // 
            // txtHost
            // 
            this.txtHost.BackColor = System.Drawing.Color.MistyRose;
            this.txtHost.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtHost.CustomBinder = null;
            this.txtHost.FormatError = false;
            this.txtHost.Location = new System.Drawing.Point(122, 19);
            this.txtHost.Mandatory = true;
            this.txtHost.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtHost.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtHost.Name = "txtHost";
            this.txtHost.Precision = 0;
            this.txtHost.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtHost.Size = new System.Drawing.Size(243, 20);
            this.txtHost.TabIndex = 0;
            this.txtHost.Tag = "Host";
            this.txtHost.Text = "192.168.0.123";
            this.txtHost.Value = null;
            this.txtHost.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // grpCom
            // 
            this.grpCom.Controls.Add(this.btnComSearch);
            this.grpCom.Controls.Add(this.label7);
            this.grpCom.Controls.Add(this.label6);
            this.grpCom.Controls.Add(this.cmbControl);
            this.grpCom.Controls.Add(this.txtComTimeout);
            this.grpCom.Controls.Add(this.label5);
            this.grpCom.Controls.Add(this.cmbPairity);
            this.grpCom.Controls.Add(this.label4);
            this.grpCom.Controls.Add(this.cmbBitStop);
            this.grpCom.Controls.Add(this.label3);
            this.grpCom.Controls.Add(this.cmbBaudRate);
            this.grpCom.Controls.Add(this.cmbDataBits);
            this.grpCom.Controls.Add(this.label1);
            this.grpCom.Controls.Add(this.cmbCom);
            this.grpCom.Controls.Add(this.lblBaudRate);
            this.grpCom.Controls.Add(this.label2);
            this.grpCom.Location = new System.Drawing.Point(57, 157);
            this.grpCom.Name = "grpCom";
            this.grpCom.Size = new System.Drawing.Size(482, 213);
            this.grpCom.TabIndex = 5;
            this.grpCom.TabStop = false;
            // 
            // btnComSearch
            // 
            this.btnComSearch.Location = new System.Drawing.Point(339, 184);
            this.btnComSearch.Name = "btnComSearch";
            this.btnComSearch.Size = new System.Drawing.Size(137, 23);
            this.btnComSearch.TabIndex = 7;
            this.btnComSearch.Text = "Szukaj drukarki...";
            this.btnComSearch.UseVisualStyleBackColor = true;
            this.btnComSearch.Click += new System.EventHandler(this.btnComSearch_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(251, 178);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 20);
            this.label7.TabIndex = 19;
            this.label7.Text = "ms.";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 179);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.TabIndex = 13;
            this.label6.Text = "Czas oczekiwania:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbControl
            // 
            this.cmbControl.BackColor = System.Drawing.Color.MistyRose;
            this.cmbControl.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbControl.ComboValueType = magazyn.Controls.ComboValueTypes.Int;
            this.cmbControl.CustomBinder = null;
            this.cmbControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbControl.FormattingEnabled = true;
            this.cmbControl.Location = new System.Drawing.Point(122, 152);
            this.cmbControl.Mandatory = true;
            this.cmbControl.Name = "cmbControl";
            this.cmbControl.OldValue = null;
            this.cmbControl.Size = new System.Drawing.Size(123, 21);
            this.cmbControl.TabIndex = 5;
            this.cmbControl.Tag = "Handshake";
            // 
            // txtComTimeout
            // 
            this.txtComTimeout.BackColor = System.Drawing.Color.MistyRose;
            this.txtComTimeout.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtComTimeout.CustomBinder = null;
            this.txtComTimeout.FormatError = false;
            this.txtComTimeout.Location = new System.Drawing.Point(122, 179);
            this.txtComTimeout.Mandatory = true;
            this.txtComTimeout.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtComTimeout.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtComTimeout.Name = "txtComTimeout";
            this.txtComTimeout.Precision = 0;
            this.txtComTimeout.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtComTimeout.Size = new System.Drawing.Size(123, 20);
            this.txtComTimeout.TabIndex = 6;
            this.txtComTimeout.Tag = "ComTimeout";
            this.txtComTimeout.Value = 0;
            this.txtComTimeout.ValueType = magazyn.Controls.ValueTypes.Int;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 153);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 20);
            this.label5.TabIndex = 17;
            this.label5.Text = "kontrola:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbPairity
            // 
            this.cmbPairity.BackColor = System.Drawing.Color.MistyRose;
            this.cmbPairity.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbPairity.ComboValueType = magazyn.Controls.ComboValueTypes.Int;
            this.cmbPairity.CustomBinder = null;
            this.cmbPairity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPairity.FormattingEnabled = true;
            this.cmbPairity.Location = new System.Drawing.Point(122, 125);
            this.cmbPairity.Mandatory = true;
            this.cmbPairity.Name = "cmbPairity";
            this.cmbPairity.OldValue = null;
            this.cmbPairity.Size = new System.Drawing.Size(123, 21);
            this.cmbPairity.TabIndex = 4;
            this.cmbPairity.Tag = "Pairity";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 20);
            this.label4.TabIndex = 15;
            this.label4.Text = "parzystość:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbBitStop
            // 
            this.cmbBitStop.BackColor = System.Drawing.Color.MistyRose;
            this.cmbBitStop.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbBitStop.ComboValueType = magazyn.Controls.ComboValueTypes.Int;
            this.cmbBitStop.CustomBinder = null;
            this.cmbBitStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBitStop.FormattingEnabled = true;
            this.cmbBitStop.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cmbBitStop.Location = new System.Drawing.Point(122, 98);
            this.cmbBitStop.Mandatory = true;
            this.cmbBitStop.Name = "cmbBitStop";
            this.cmbBitStop.OldValue = null;
            this.cmbBitStop.Size = new System.Drawing.Size(123, 21);
            this.cmbBitStop.TabIndex = 3;
            this.cmbBitStop.Tag = "StopBits";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 20);
            this.label3.TabIndex = 13;
            this.label3.Text = "bity stopu:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.BackColor = System.Drawing.Color.MistyRose;
            this.cmbBaudRate.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbBaudRate.ComboValueType = magazyn.Controls.ComboValueTypes.Int;
            this.cmbBaudRate.CustomBinder = null;
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Location = new System.Drawing.Point(122, 44);
            this.cmbBaudRate.Mandatory = true;
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.OldValue = null;
            this.cmbBaudRate.Size = new System.Drawing.Size(123, 21);
            this.cmbBaudRate.TabIndex = 1;
            this.cmbBaudRate.Tag = "BaudRate";
            // 
            // cmbDataBits
            // 
            this.cmbDataBits.BackColor = System.Drawing.Color.MistyRose;
            this.cmbDataBits.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbDataBits.ComboValueType = magazyn.Controls.ComboValueTypes.Int;
            this.cmbDataBits.CustomBinder = null;
            this.cmbDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataBits.FormattingEnabled = true;
            this.cmbDataBits.Location = new System.Drawing.Point(122, 71);
            this.cmbDataBits.Mandatory = true;
            this.cmbDataBits.Name = "cmbDataBits";
            this.cmbDataBits.OldValue = null;
            this.cmbDataBits.Size = new System.Drawing.Size(123, 21);
            this.cmbDataBits.TabIndex = 2;
            this.cmbDataBits.Tag = "DataBits";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.TabIndex = 10;
            this.label1.Text = "bity danych:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCom
            // 
            this.cmbCom.BackColor = System.Drawing.Color.MistyRose;
            this.cmbCom.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbCom.ComboValueType = magazyn.Controls.ComboValueTypes.String;
            this.cmbCom.CustomBinder = null;
            this.cmbCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCom.FormattingEnabled = true;
            this.cmbCom.Location = new System.Drawing.Point(122, 18);
            this.cmbCom.Mandatory = true;
            this.cmbCom.Name = "cmbCom";
            this.cmbCom.OldValue = null;
            this.cmbCom.Size = new System.Drawing.Size(243, 21);
            this.cmbCom.TabIndex = 0;
            this.cmbCom.Tag = "Com";
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.Location = new System.Drawing.Point(6, 45);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(110, 20);
            this.lblBaudRate.TabIndex = 7;
            this.lblBaudRate.Text = "prędkość transmisji:";
            this.lblBaudRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(-2, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = "numer portu:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(469, 496);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(388, 496);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.MistyRose;
            this.txtName.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtName.CustomBinder = null;
            this.txtName.FormatError = false;
            this.txtName.Location = new System.Drawing.Point(159, 12);
            this.txtName.Mandatory = true;
            this.txtName.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtName.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtName.Name = "txtName";
            this.txtName.Precision = 0;
            this.txtName.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtName.Size = new System.Drawing.Size(243, 20);
            this.txtName.TabIndex = 0;
            this.txtName.Tag = "Name";
            this.txtName.Value = null;
            this.txtName.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // btnTest
            // 
            this.btnTest.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnTest.Location = new System.Drawing.Point(29, 496);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(118, 23);
            this.btnTest.TabIndex = 6;
            this.btnTest.Text = "Testuj połączenie";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // btnVatRates
            // 
            this.btnVatRates.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnVatRates.Location = new System.Drawing.Point(153, 496);
            this.btnVatRates.Name = "btnVatRates";
            this.btnVatRates.Size = new System.Drawing.Size(148, 23);
            this.btnVatRates.TabIndex = 9;
            this.btnVatRates.Text = "Stawki VAT na drukarce";
            this.btnVatRates.UseVisualStyleBackColor = true;
            this.btnVatRates.Click += new System.EventHandler(this.btnVatRates_Click);
            // 
            // cmbProtocol
            // 
            this.cmbProtocol.BackColor = System.Drawing.SystemColors.Window;
            this.cmbProtocol.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbProtocol.ComboValueType = magazyn.Controls.ComboValueTypes.Int;
            this.cmbProtocol.CustomBinder = null;
            this.cmbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProtocol.FormattingEnabled = true;
            this.cmbProtocol.Location = new System.Drawing.Point(159, 38);
            this.cmbProtocol.Mandatory = false;
            this.cmbProtocol.Name = "cmbProtocol";
            this.cmbProtocol.OldValue = null;
            this.cmbProtocol.Size = new System.Drawing.Size(243, 21);
            this.cmbProtocol.TabIndex = 10;
            this.cmbProtocol.Tag = "Protocol";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(4, 37);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(149, 20);
            this.label8.TabIndex = 11;
            this.label8.Text = "Protokół komunikacyjny:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancelTransaction
            // 
            this.btnCancelTransaction.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelTransaction.Location = new System.Drawing.Point(29, 467);
            this.btnCancelTransaction.Name = "btnCancelTransaction";
            this.btnCancelTransaction.Size = new System.Drawing.Size(118, 23);
            this.btnCancelTransaction.TabIndex = 12;
            this.btnCancelTransaction.Text = "Przerwij transakcję";
            this.btnCancelTransaction.UseVisualStyleBackColor = true;
            this.btnCancelTransaction.Visible = false;
            this.btnCancelTransaction.Click += new System.EventHandler(this.btnCancelTransaction_Click);
            // 
            // grpPointOfSale
            // 
            this.grpPointOfSale.Controls.Add(this.txtPointOfSale);
            this.grpPointOfSale.Controls.Add(this.label9);
            this.grpPointOfSale.Controls.Add(this.chkPointOfSale);
            this.grpPointOfSale.Location = new System.Drawing.Point(56, 376);
            this.grpPointOfSale.Name = "grpPointOfSale";
            this.grpPointOfSale.Size = new System.Drawing.Size(482, 85);
            this.grpPointOfSale.TabIndex = 13;
            this.grpPointOfSale.TabStop = false;
            // 
            // txtPointOfSale
            // 
            this.txtPointOfSale.BackColor = System.Drawing.Color.MistyRose;
            this.txtPointOfSale.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtPointOfSale.CustomBinder = null;
            this.txtPointOfSale.FormatError = false;
            this.txtPointOfSale.Location = new System.Drawing.Point(160, 32);
            this.txtPointOfSale.Mandatory = true;
            this.txtPointOfSale.MaxLength = 40;
            this.txtPointOfSale.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtPointOfSale.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtPointOfSale.Name = "txtPointOfSale";
            this.txtPointOfSale.Precision = 0;
            this.txtPointOfSale.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtPointOfSale.Size = new System.Drawing.Size(243, 20);
            this.txtPointOfSale.TabIndex = 6;
            this.txtPointOfSale.Tag = "PointOfSaleName";
            this.txtPointOfSale.Value = null;
            this.txtPointOfSale.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(-1, 31);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(155, 20);
            this.label9.TabIndex = 7;
            this.label9.Text = "Nazwa punktu kasowego:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkPointOfSale
            // 
            this.chkPointOfSale.AutoSize = true;
            this.chkPointOfSale.Location = new System.Drawing.Point(9, 0);
            this.chkPointOfSale.Name = "chkPointOfSale";
            this.chkPointOfSale.Size = new System.Drawing.Size(93, 17);
            this.chkPointOfSale.TabIndex = 0;
            this.chkPointOfSale.Text = "Punkt kasowy";
            this.chkPointOfSale.UseVisualStyleBackColor = true;
            this.chkPointOfSale.CheckedChanged += new System.EventHandler(this.chkPointOfSale_CheckedChanged);
            // 
            // frmFiscalPrinterEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(556, 531);
            this.Controls.Add(this.rbCom);
            this.Controls.Add(this.rbNetwork);
            this.Controls.Add(this.grpPointOfSale);
            this.Controls.Add(this.btnCancelTransaction);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmbProtocol);
            this.Controls.Add(this.btnVatRates);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpCom);
            this.Controls.Add(this.grpNetwork);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFiscalPrinterEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "FiscalPrinters";
            this.Text = "Edycja drukarki fiskalnej";
            this.Load += new System.EventHandler(this.frmFiscalPrinterEdit_Load);
            this.grpNetwork.ResumeLayout(false);
            this.grpNetwork.PerformLayout();
            this.grpCom.ResumeLayout(false);
            this.grpCom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpPointOfSale.ResumeLayout(false);
            this.grpPointOfSale.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private magazyn.Controls.LMTextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.RadioButton rbNetwork;
        private System.Windows.Forms.RadioButton rbCom;
        private System.Windows.Forms.Label lblHost;
        private magazyn.Controls.LMTextBox txtHost;
        private System.Windows.Forms.GroupBox grpNetwork;
        private System.Windows.Forms.Label lblPort;
        private magazyn.Controls.LMTextBox txtPort;
        private System.Windows.Forms.GroupBox grpCom;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Label label2;
        private magazyn.Controls.LMComboBox cmbCom;
        private magazyn.Controls.LMComboBox cmbBaudRate;
        private magazyn.Controls.LMComboBox cmbDataBits;
        private System.Windows.Forms.Label label1;
        private magazyn.Controls.LMComboBox cmbControl;
        private System.Windows.Forms.Label label5;
        private magazyn.Controls.LMComboBox cmbPairity;
        private System.Windows.Forms.Label label4;
        private magazyn.Controls.LMComboBox cmbBitStop;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label label6;
        private magazyn.Controls.LMTextBox txtComTimeout;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnComSearch;
        private System.Windows.Forms.Button btnVatRates;
        private System.Windows.Forms.Label label8;
        private magazyn.Controls.LMComboBox cmbProtocol;
        private System.Windows.Forms.Button btnCancelTransaction;
        private System.Windows.Forms.GroupBox grpPointOfSale;
        private magazyn.Controls.LMTextBox txtPointOfSale;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chkPointOfSale;
    }
}
