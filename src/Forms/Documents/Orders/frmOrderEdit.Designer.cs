namespace magazyn.Forms.Documents.Orders
{
	partial class frmOrderEdit
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				components.Dispose( );
			base.Dispose( disposing );
		}

		private void InitializeComponent( )
		{
			this.components = new System.ComponentModel.Container( );
			magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session( );
			this.pnlHeader = new System.Windows.Forms.Panel( );
			this.lblNumber = new System.Windows.Forms.Label( );
			this.txtNumber = new magazyn.Controls.LMTextBox( );
			this.lblDate = new System.Windows.Forms.Label( );
			this.dtpDate = new System.Windows.Forms.DateTimePicker( );
			this.lblStatus = new System.Windows.Forms.Label( );
			this.cmbStatus = new System.Windows.Forms.ComboBox( );
			this.lblContractor = new System.Windows.Forms.Label( );
			this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox( );
			this.btnAddContractor = new System.Windows.Forms.Button( );
			this.lblCompany = new System.Windows.Forms.Label( );
			this.cmbCompany = new System.Windows.Forms.ComboBox( );
			this.pnlCurrency = new System.Windows.Forms.Panel( );
			this.lblCurrency = new System.Windows.Forms.Label( );
			this.cmbCurrency = new System.Windows.Forms.ComboBox( );
			this.lblCurrencyRates = new System.Windows.Forms.Label( );
			this.cmbCurrencyRates = new System.Windows.Forms.ComboBox( );
			this.lblComment = new System.Windows.Forms.Label( );
			this.txtComment = new System.Windows.Forms.TextBox( );
			this.cmbTemplate = new System.Windows.Forms.ComboBox( );
			this.btnPrint = new System.Windows.Forms.Button( );
			this.btnSave = new System.Windows.Forms.Button( );
			this.btnCancel = new System.Windows.Forms.Button( );
			this.pnlButtons = new System.Windows.Forms.Panel( );
			this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl( );
			this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl( );
			this.errorProvider = new System.Windows.Forms.ErrorProvider( this.components );
			( ( System.ComponentModel.ISupportInitialize )( this.errorProvider ) ).BeginInit( );
			this.pnlHeader.SuspendLayout( );
			this.pnlCurrency.SuspendLayout( );
			this.pnlButtons.SuspendLayout( );
			this.SuspendLayout( );
			// 
			// lblNumber
			// 
			this.lblNumber.Location = new System.Drawing.Point( 3, 10 );
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Size = new System.Drawing.Size( 95, 13 );
			this.lblNumber.Text = "Numer";
			this.lblNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNumber
			// 
			this.txtNumber.Location = new System.Drawing.Point( 104, 7 );
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Size = new System.Drawing.Size( 180, 20 );
			this.txtNumber.TabIndex = 0;
			this.txtNumber.Tag = "Number";
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point( 290, 10 );
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size( 60, 13 );
			this.lblDate.Text = "Data";
			this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpDate
			// 
			this.dtpDate.Location = new System.Drawing.Point( 356, 7 );
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size( 140, 20 );
			this.dtpDate.TabIndex = 1;
			this.dtpDate.Tag = "Date";
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point( 502, 10 );
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size( 60, 13 );
			this.lblStatus.Text = "Status";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbStatus
			// 
			this.cmbStatus.Location = new System.Drawing.Point( 568, 7 );
			this.cmbStatus.Name = "cmbStatus";
			this.cmbStatus.Size = new System.Drawing.Size( 180, 21 );
			this.cmbStatus.TabIndex = 2;
			this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// lblContractor
			// 
			this.lblContractor.Location = new System.Drawing.Point( 3, 36 );
			this.lblContractor.Name = "lblContractor";
			this.lblContractor.Size = new System.Drawing.Size( 95, 13 );
			this.lblContractor.Text = "Kontrahent";
			this.lblContractor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lormenexAccount
			// 
			this.lormenexAccount.Location = new System.Drawing.Point( 104, 33 );
			this.lormenexAccount.Name = "lormenexAccount";
			this.lormenexAccount.Size = new System.Drawing.Size( 356, 20 );
			this.lormenexAccount.TabIndex = 3;
			this.lormenexAccount.Tag = "IDAccount";
			this.lormenexAccount.FocusLeave += new System.EventHandler<System.EventArgs>(this.lormenexAccount_FocusLeave);
			// 
			// btnAddContractor
			// 
			this.btnAddContractor.Location = new System.Drawing.Point( 466, 31 );
			this.btnAddContractor.Name = "btnAddContractor";
			this.btnAddContractor.Size = new System.Drawing.Size( 30, 24 );
			this.btnAddContractor.TabIndex = 4;
			this.btnAddContractor.Image = global::magazyn.Properties.Resources.Dodaj;
			this.btnAddContractor.UseVisualStyleBackColor = true;
			this.btnAddContractor.Click += new System.EventHandler(this.btnAddContractor_Click);
			// 
			// lblCompany
			// 
			this.lblCompany.Location = new System.Drawing.Point( 502, 36 );
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size( 60, 13 );
			this.lblCompany.Text = "Firma";
			this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbCompany
			// 
			this.cmbCompany.Location = new System.Drawing.Point( 568, 33 );
			this.cmbCompany.Name = "cmbCompany";
			this.cmbCompany.Size = new System.Drawing.Size( 180, 21 );
			this.cmbCompany.TabIndex = 5;
			this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCompany.Tag = "IDCompany";
			this.cmbCompany.SelectedValueChanged += new System.EventHandler(this.cmbCompany_SelectedValueChanged);
			// 
			// pnlCurrency
			// 
			this.pnlCurrency.Location = new System.Drawing.Point( 0, 58 );
			this.pnlCurrency.Name = "pnlCurrency";
			this.pnlCurrency.Size = new System.Drawing.Size( 760, 28 );
			this.pnlCurrency.TabIndex = 6;
			// 
			// lblCurrency
			// 
			this.lblCurrency.Location = new System.Drawing.Point( 3, 7 );
			this.lblCurrency.Name = "lblCurrency";
			this.lblCurrency.Size = new System.Drawing.Size( 95, 13 );
			this.lblCurrency.Text = "Waluta";
			this.lblCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbCurrency
			// 
			this.cmbCurrency.Location = new System.Drawing.Point( 104, 4 );
			this.cmbCurrency.Name = "cmbCurrency";
			this.cmbCurrency.Size = new System.Drawing.Size( 100, 21 );
			this.cmbCurrency.TabIndex = 7;
			this.cmbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCurrency.SelectedIndexChanged += new System.EventHandler(this.cmbCurrency_SelectedIndexChanged);
			// 
			// lblCurrencyRates
			// 
			this.lblCurrencyRates.Location = new System.Drawing.Point( 210, 7 );
			this.lblCurrencyRates.Name = "lblCurrencyRates";
			this.lblCurrencyRates.Size = new System.Drawing.Size( 60, 13 );
			this.lblCurrencyRates.Text = "Kurs";
			this.lblCurrencyRates.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbCurrencyRates
			// 
			this.cmbCurrencyRates.Location = new System.Drawing.Point( 276, 4 );
			this.cmbCurrencyRates.Name = "cmbCurrencyRates";
			this.cmbCurrencyRates.Size = new System.Drawing.Size( 220, 21 );
			this.cmbCurrencyRates.TabIndex = 8;
			this.cmbCurrencyRates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// lblComment
			// 
			this.lblComment.Location = new System.Drawing.Point( 3, 92 );
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size( 95, 13 );
			this.lblComment.Text = "Uwagi";
			this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtComment
			// 
			this.txtComment.Location = new System.Drawing.Point( 104, 89 );
			this.txtComment.Name = "txtComment";
			this.txtComment.Size = new System.Drawing.Size( 644, 40 );
			this.txtComment.TabIndex = 9;
			this.txtComment.Multiline = true;
			this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtComment.Tag = "Remarks";
			// 
			// cmbTemplate
			// 
			this.cmbTemplate.Location = new System.Drawing.Point( 3, 6 );
			this.cmbTemplate.Name = "cmbTemplate";
			this.cmbTemplate.Size = new System.Drawing.Size( 180, 21 );
			this.cmbTemplate.TabIndex = 10;
			this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point( 189, 4 );
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size( 100, 24 );
			this.btnPrint.TabIndex = 11;
			this.btnPrint.Text = "D&rukuj";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point( 586, 4 );
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size( 90, 24 );
			this.btnSave.TabIndex = 12;
			this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnSave.Text = "&Zapisz";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point( 682, 4 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 90, 24 );
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Text = "&Anuluj";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pnlHeader
			// 
			this.pnlHeader.Controls.Add( this.lblNumber );
			this.pnlHeader.Controls.Add( this.txtNumber );
			this.pnlHeader.Controls.Add( this.lblDate );
			this.pnlHeader.Controls.Add( this.dtpDate );
			this.pnlHeader.Controls.Add( this.lblStatus );
			this.pnlHeader.Controls.Add( this.cmbStatus );
			this.pnlHeader.Controls.Add( this.lblContractor );
			this.pnlHeader.Controls.Add( this.lormenexAccount );
			this.pnlHeader.Controls.Add( this.btnAddContractor );
			this.pnlHeader.Controls.Add( this.lblCompany );
			this.pnlHeader.Controls.Add( this.cmbCompany );
			this.pnlHeader.Controls.Add( this.pnlCurrency );
			this.pnlHeader.Controls.Add( this.lblComment );
			this.pnlHeader.Controls.Add( this.txtComment );
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size( 784, 136 );
			this.pnlHeader.TabIndex = 0;
			// 
			// pnlCurrency
			// 
			this.pnlCurrency.Controls.Add( this.lblCurrency );
			this.pnlCurrency.Controls.Add( this.cmbCurrency );
			this.pnlCurrency.Controls.Add( this.lblCurrencyRates );
			this.pnlCurrency.Controls.Add( this.cmbCurrencyRates );
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add( this.cmbTemplate );
			this.pnlButtons.Controls.Add( this.btnPrint );
			this.pnlButtons.Controls.Add( this.btnSave );
			this.pnlButtons.Controls.Add( this.btnCancel );
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size( 784, 32 );
			this.pnlButtons.TabIndex = 3;
			// 
			// dgElements
			// 
			this.dgElements.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgElements.LinkItemIdColumn = "IDItem";
			this.dgElements.LinkItemNameColumn = "Nazwa";
			this.dgElements.MultiSelect = true;
			this.dgElements.Name = "dgElements";
			this.dgElements.NoRowsLabel = "Brak pozycji";
			session1.Key = "__DynamicGridCtrl";
			session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
			session1.UserID = -1;
			this.dgElements.Session = session1;
			this.dgElements.TabIndex = 2;
			// 
			// gridToolbar
			// 
			this.gridToolbar.BtnAddRowName = "&Dodaj";
			this.gridToolbar.BtnDeleteRowRowName = "&Usuń";
			this.gridToolbar.BtnEditRowName = "&Edytuj";
			this.gridToolbar.BtnExportToExcelName = "Eksport do E&xcela";
			this.gridToolbar.DynamicGrid = this.dgElements;
			this.gridToolbar.EditOnDblClick = true;
			this.gridToolbar.Name = "gridToolbar";
			this.gridToolbar.ShowBtnAddRow = true;
			this.gridToolbar.ShowBtnDeleteRow = true;
			this.gridToolbar.ShowBtnEditRow = true;
			this.gridToolbar.ShowBtnExportToExcel = true;
			this.gridToolbar.TabIndex = 1;
			this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>( this.gridToolbar_BtnAddRowClicked );
			this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>( this.gridToolbar_BtnEditRowClicked );
			this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>( this.gridToolbar_BtnDeleteRowClicked );
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// frmOrderEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 784, 562 );
			this.Controls.Add( this.dgElements );
			this.Controls.Add( this.gridToolbar );
			this.Controls.Add( this.pnlHeader );
			this.Controls.Add( this.pnlButtons );
			this.Grid = this.dgElements;
			this.KeyPreview = true;
			this.Name = "frmOrderEdit";
			this.Tag = "Orders";
			this.Toolbar = this.gridToolbar;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmOrderEdit_FormClosing );
			this.Load += new System.EventHandler( this.frmOrderEdit_Load );
			this.pnlHeader.ResumeLayout( false );
			this.pnlHeader.PerformLayout( );
			this.pnlCurrency.ResumeLayout( false );
			this.pnlButtons.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.errorProvider ) ).EndInit( );
			this.ResumeLayout( false );
			this.PerformLayout( );
		}

		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.Label lblNumber;
		private magazyn.Controls.LMTextBox txtNumber;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.ComboBox cmbStatus;
		private System.Windows.Forms.Label lblContractor;
		private magazyn.HintTextBoxNS.HintTextBox lormenexAccount;
		private System.Windows.Forms.Button btnAddContractor;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.ComboBox cmbCompany;
		private System.Windows.Forms.Panel pnlCurrency;
		private System.Windows.Forms.Label lblCurrency;
		private System.Windows.Forms.ComboBox cmbCurrency;
		private System.Windows.Forms.Label lblCurrencyRates;
		private System.Windows.Forms.ComboBox cmbCurrencyRates;
		private System.Windows.Forms.Label lblComment;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.ComboBox cmbTemplate;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel pnlButtons;
		private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
		private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
		private System.Windows.Forms.ErrorProvider errorProvider;
	}
}
