namespace magazyn.Forms.Documents.WeightDocuments
{
    partial class frmWeightDocEdit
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblNumber;
            System.Windows.Forms.Label lblDate;
            System.Windows.Forms.Label lblComment;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWeightDocEdit));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlProperies = new System.Windows.Forms.Panel();
            this.txtTransportNr = new magazyn.Controls.LMTextBox();
            this.rbIssue = new System.Windows.Forms.RadioButton();
            this.rbReceive = new System.Windows.Forms.RadioButton();
            this.dtpLeaveDate = new System.Windows.Forms.DateTimePicker();
            this.dtpArrivalDate = new System.Windows.Forms.DateTimePicker();
            this.btnTemplates = new System.Windows.Forms.Button();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.txtNumber = new magazyn.Controls.LMTextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.pbtnGenerate = new magazyn.Controls.PopupButton();
            this.ctxGenerate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnEmail = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPDF = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnRelations = new System.Windows.Forms.ToolStripButton();
            this.pnlAccount = new System.Windows.Forms.Panel();
            this.btnAccountEdit = new System.Windows.Forms.Button();
            this.cmbCompany = new System.Windows.Forms.ComboBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.btnLabel = new System.Windows.Forms.Button();
            this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox();
            this.btnAddContractor = new System.Windows.Forms.Button();
            this.lblContractor = new System.Windows.Forms.Label();
            this.pnlRemarks = new System.Windows.Forms.Panel();
            this.txtRemarks = new System.Windows.Forms.RichTextBox();
            this.pnlWeight = new System.Windows.Forms.Panel();
            this.btnSetScaleToZero = new System.Windows.Forms.Button();
            this.txtRTWeight = new System.Windows.Forms.TextBox();
            this.lblScalesUnit = new System.Windows.Forms.Label();
            this.btnWeighingMachines = new System.Windows.Forms.Button();
            this.btnWeighTare = new System.Windows.Forms.Button();
            this.txtWeightTare = new magazyn.Controls.LMTextBox();
            this.btnWeighGross = new System.Windows.Forms.Button();
            this.txtWeightGross = new magazyn.Controls.LMTextBox();
            this.txtWeightNet = new magazyn.Controls.LMTextBox();
            this.cmbWeighingMachine = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            lblNumber = new System.Windows.Forms.Label();
            lblDate = new System.Windows.Forms.Label();
            lblComment = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlProperies.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.pnlAccount.SuspendLayout();
            this.pnlRemarks.SuspendLayout();
            this.pnlWeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNumber
            // 
            lblNumber.Location = new System.Drawing.Point(2, 81);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new System.Drawing.Size(94, 13);
            lblNumber.TabIndex = 196;
            lblNumber.Text = "Numer dokumentu";
            lblNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDate
            // 
            lblDate.Location = new System.Drawing.Point(3, 6);
            lblDate.Name = "lblDate";
            lblDate.Size = new System.Drawing.Size(95, 13);
            lblDate.TabIndex = 195;
            lblDate.Text = "Data wystawienia";
            lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblComment
            // 
            lblComment.Location = new System.Drawing.Point(0, 5);
            lblComment.Name = "lblComment";
            lblComment.Size = new System.Drawing.Size(98, 13);
            lblComment.TabIndex = 0;
            lblComment.Text = "Uwagi";
            lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(3, 31);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(95, 13);
            label4.TabIndex = 214;
            label4.Text = "Data przyjazdu";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(2, 57);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(95, 13);
            label5.TabIndex = 216;
            label5.Text = "Data wyjazdu";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            label7.Location = new System.Drawing.Point(397, 7);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(94, 13);
            label7.TabIndex = 211;
            label7.Text = "Waga netto:";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            label8.Location = new System.Drawing.Point(397, 33);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(94, 13);
            label8.TabIndex = 213;
            label8.Text = "Waga brutto:";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            label9.Location = new System.Drawing.Point(397, 59);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(94, 13);
            label9.TabIndex = 216;
            label9.Text = "Waga tara:";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(397, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(94, 13);
            label1.TabIndex = 217;
            label1.Text = "Typ";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(397, 31);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(94, 13);
            label2.TabIndex = 221;
            label2.Text = "Nr rejestracyjny";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlProperies, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlButtons, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.dgElements, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.gridToolbar, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.pnlAccount, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlRemarks, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlWeight, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(784, 562);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // pnlProperies
            // 
            this.pnlProperies.Controls.Add(label2);
            this.pnlProperies.Controls.Add(this.txtTransportNr);
            this.pnlProperies.Controls.Add(this.rbIssue);
            this.pnlProperies.Controls.Add(this.rbReceive);
            this.pnlProperies.Controls.Add(label1);
            this.pnlProperies.Controls.Add(label5);
            this.pnlProperies.Controls.Add(this.dtpLeaveDate);
            this.pnlProperies.Controls.Add(label4);
            this.pnlProperies.Controls.Add(this.dtpArrivalDate);
            this.pnlProperies.Controls.Add(this.btnTemplates);
            this.pnlProperies.Controls.Add(this.cmbTemplate);
            this.pnlProperies.Controls.Add(this.lblTemplate);
            this.pnlProperies.Controls.Add(this.txtNumber);
            this.pnlProperies.Controls.Add(lblNumber);
            this.pnlProperies.Controls.Add(lblDate);
            this.pnlProperies.Controls.Add(this.dtpDate);
            this.pnlProperies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProperies.Location = new System.Drawing.Point(3, 43);
            this.pnlProperies.Name = "pnlProperies";
            this.pnlProperies.Size = new System.Drawing.Size(778, 105);
            this.pnlProperies.TabIndex = 1;
            // 
            // txtTransportNr
            // 
            this.txtTransportNr.BackColor = System.Drawing.SystemColors.Window;
            this.txtTransportNr.BindIfNotEnabled = true;
            this.txtTransportNr.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtTransportNr.CustomBinder = null;
            this.txtTransportNr.FormatError = false;
            this.txtTransportNr.Location = new System.Drawing.Point(497, 28);
            this.txtTransportNr.Mandatory = false;
            this.txtTransportNr.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtTransportNr.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtTransportNr.Name = "txtTransportNr";
            this.txtTransportNr.Precision = 0;
            this.txtTransportNr.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtTransportNr.Size = new System.Drawing.Size(181, 20);
            this.txtTransportNr.TabIndex = 220;
            this.txtTransportNr.Tag = "TransportNumber";
            this.txtTransportNr.ToolTip = null;
            this.txtTransportNr.ToolTipDuration = 3000;
            this.txtTransportNr.Value = null;
            this.txtTransportNr.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // rbIssue
            // 
            this.rbIssue.AutoSize = true;
            this.rbIssue.Location = new System.Drawing.Point(611, 7);
            this.rbIssue.Name = "rbIssue";
            this.rbIssue.Size = new System.Drawing.Size(67, 17);
            this.rbIssue.TabIndex = 219;
            this.rbIssue.TabStop = true;
            this.rbIssue.Tag = "Mode";
            this.rbIssue.Text = "Wydanie";
            this.rbIssue.UseVisualStyleBackColor = true;
            this.rbIssue.CheckedChanged += new System.EventHandler(this.rbIssue_CheckedChanged);
            // 
            // rbReceive
            // 
            this.rbReceive.AutoSize = true;
            this.rbReceive.Location = new System.Drawing.Point(497, 6);
            this.rbReceive.Name = "rbReceive";
            this.rbReceive.Size = new System.Drawing.Size(67, 17);
            this.rbReceive.TabIndex = 218;
            this.rbReceive.TabStop = true;
            this.rbReceive.Tag = "";
            this.rbReceive.Text = "Przyjęcie";
            this.rbReceive.UseVisualStyleBackColor = true;
            this.rbReceive.CheckedChanged += new System.EventHandler(this.rbReceive_CheckedChanged);
            // 
            // dtpLeaveDate
            // 
            this.dtpLeaveDate.CustomFormat = "dd MMMM yyyy HH:mm:ss";
            this.dtpLeaveDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLeaveDate.Location = new System.Drawing.Point(103, 54);
            this.dtpLeaveDate.Name = "dtpLeaveDate";
            this.dtpLeaveDate.Size = new System.Drawing.Size(193, 20);
            this.dtpLeaveDate.TabIndex = 215;
            this.dtpLeaveDate.Tag = "LeaveDate";
            this.dtpLeaveDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            // 
            // dtpArrivalDate
            // 
            this.dtpArrivalDate.CustomFormat = "dd MMMM yyyy HH:mm:ss";
            this.dtpArrivalDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpArrivalDate.Location = new System.Drawing.Point(104, 28);
            this.dtpArrivalDate.Name = "dtpArrivalDate";
            this.dtpArrivalDate.Size = new System.Drawing.Size(193, 20);
            this.dtpArrivalDate.TabIndex = 213;
            this.dtpArrivalDate.Tag = "ArrivalDate";
            this.dtpArrivalDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            // 
            // btnTemplates
            // 
            this.btnTemplates.Image = magazyn.Properties.Resources.szablony;
            this.btnTemplates.Location = new System.Drawing.Point(684, 54);
            this.btnTemplates.Name = "btnTemplates";
            this.btnTemplates.Size = new System.Drawing.Size(24, 21);
            this.btnTemplates.TabIndex = 203;
            this.btnTemplates.Tag = "";
            this.btnTemplates.UseVisualStyleBackColor = true;
            this.btnTemplates.Click += new System.EventHandler(this.btnTemplates_Click);
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new System.Drawing.Point(497, 54);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(181, 21);
            this.cmbTemplate.TabIndex = 4;
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point(401, 58);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(90, 13);
            this.lblTemplate.TabIndex = 202;
            this.lblTemplate.Text = "Wydruk";
            this.lblTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNumber
            // 
            this.txtNumber.BackColor = System.Drawing.Color.MistyRose;
            this.txtNumber.BindIfNotEnabled = true;
            this.txtNumber.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtNumber.CustomBinder = null;
            this.txtNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtNumber.FormatError = false;
            this.txtNumber.Location = new System.Drawing.Point(102, 80);
            this.txtNumber.Mandatory = true;
            this.txtNumber.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtNumber.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Precision = 0;
            this.txtNumber.PrecisionType = magazyn.Controls.PrecisionTypes.Custom;
            this.txtNumber.Size = new System.Drawing.Size(194, 20);
            this.txtNumber.TabIndex = 3;
            this.txtNumber.Tag = "Number";
            this.txtNumber.ToolTip = null;
            this.txtNumber.ToolTipDuration = 3000;
            this.txtNumber.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtNumber.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd MMMM yyyy HH:mm:ss";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(104, 3);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(193, 20);
            this.dtpDate.TabIndex = 0;
            this.dtpDate.Tag = "Date";
            this.dtpDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.pbtnGenerate);
            this.pnlButtons.Controls.Add(this.btnEmail);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnSettings);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnPDF);
            this.pnlButtons.Controls.Add(this.btnPrint);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(3, 286);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(778, 34);
            this.pnlButtons.TabIndex = 3;
            // 
            // pbtnGenerate
            // 
            this.pbtnGenerate.ButtonText = "Generuj";
            this.pbtnGenerate.ButtonTextAlwaysVisisble = false;
            this.pbtnGenerate.ContextMenuStrip = this.ctxGenerate;
            this.pbtnGenerate.Image = magazyn.Properties.Resources.zestaw_161;
            this.pbtnGenerate.IsTextVisible = true;
            this.pbtnGenerate.Location = new System.Drawing.Point(365, 4);
            this.pbtnGenerate.Name = "pbtnGenerate";
            this.pbtnGenerate.PersistLastSelectedItem = true;
            this.pbtnGenerate.Size = new System.Drawing.Size(126, 23);
            this.pbtnGenerate.TabIndex = 4;
            // 
            // ctxGenerate
            // 
            this.ctxGenerate.Name = "ctxGenerate";
            this.ctxGenerate.Size = new System.Drawing.Size(61, 4);
            // 
            // btnEmail
            // 
            this.btnEmail.Image = magazyn.Properties.Resources.email20;
            this.btnEmail.Location = new System.Drawing.Point(334, 4);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(25, 24);
            this.btnEmail.TabIndex = 3;
            this.btnEmail.UseVisualStyleBackColor = true;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = magazyn.Properties.Resources.Usun;
            this.btnCancel.Location = new System.Drawing.Point(615, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 24);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Anuluj i zamknij";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = magazyn.Properties.Resources.PrinterSettings;
            this.btnSettings.Location = new System.Drawing.Point(303, 4);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(25, 24);
            this.btnSettings.TabIndex = 2;
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSave.Image = magazyn.Properties.Resources.save;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(497, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(115, 24);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Zapisz i zamknij";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPDF
            // 
            this.btnPDF.Image = magazyn.Properties.Resources.pdf;
            this.btnPDF.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPDF.Location = new System.Drawing.Point(65, 4);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(113, 24);
            this.btnPDF.TabIndex = 0;
            this.btnPDF.Text = "Zapisz jako &PDF";
            this.btnPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = magazyn.Properties.Resources.printer;
            this.btnPrint.Location = new System.Drawing.Point(183, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(114, 24);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "Drukuj d&okument";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // dgElements
            // 
            this.dgElements.AllowDescriptionRows = false;
            this.dgElements.AllowUpDownItemsOrdering = false;
            this.dgElements.AutoLinkItemAndAccountColumns = false;
            this.dgElements.BackColor = System.Drawing.SystemColors.Window;
            this.dgElements.BlockDataReloading = false;
            this.dgElements.BlockRowManipulation = false;
            this.dgElements.BlockSaveSettings = false;
            this.dgElements.BoldColumn = null;
            this.dgElements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgElements.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgElements.ColumnsToHide")));
            this.dgElements.ConnectionString = null;
            this.dgElements.DescRowNrColumn = null;
            this.dgElements.DescRowsNullColumn = null;
            this.dgElements.DescRowTextColumn = null;
            this.dgElements.DescRowTextMaxLength = 100;
            this.dgElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgElements.FiltersTable = "Filters";
            this.dgElements.GridSettingsTable = "GridSettings";
            this.dgElements.HiddenColumnsThreshold = 8;
            this.dgElements.IsBinded = false;
            this.dgElements.IsWarehouseIndependent = false;
            this.dgElements.LinkAccountIDColumn = "IDKontrahenta";
            this.dgElements.LinkAccountNameColumn = "Kontrahent";
            this.dgElements.LinkItemIdColumn = "ID towaru";
            this.dgElements.LinkItemNameColumn = "Nazwa";
            this.dgElements.Location = new System.Drawing.Point(3, 351);
            this.dgElements.MultiSelect = false;
            this.dgElements.Name = "dgElements";
            this.dgElements.NoRowsLabel = "Brak pasujących wierszy";
            this.dgElements.NoSelectionAtFirstLoad = false;
            this.dgElements.PagingMode = true;
            this.dgElements.PagingModeSwithingEnabled = true;
            this.dgElements.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgElements.Session = session1;
            this.dgElements.SettingsLoaded = false;
            this.dgElements.ShowCloseButton = false;
            this.dgElements.Size = new System.Drawing.Size(778, 208);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 5;
            // 
            // gridToolbar
            // 
            this.gridToolbar.DynamicGrid = this.dgElements;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRelations});
            this.gridToolbar.Location = new System.Drawing.Point(0, 323);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(784, 25);
            this.gridToolbar.TabIndex = 4;
            this.gridToolbar.Text = "gridToolbarCtrl1";
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
            // 
            // btnRelations
            // 
            this.btnRelations.Image = magazyn.Properties.Resources.link;
            this.btnRelations.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRelations.Name = "btnRelations";
            this.btnRelations.Size = new System.Drawing.Size(86, 22);
            this.btnRelations.Text = "Powiązania";
            this.btnRelations.Click += new System.EventHandler(this.btnRelations_Click);
            // 
            // pnlAccount
            // 
            this.pnlAccount.Controls.Add(this.btnAccountEdit);
            this.pnlAccount.Controls.Add(this.cmbCompany);
            this.pnlAccount.Controls.Add(this.lblCompany);
            this.pnlAccount.Controls.Add(this.btnLabel);
            this.pnlAccount.Controls.Add(this.lormenexAccount);
            this.pnlAccount.Controls.Add(this.btnAddContractor);
            this.pnlAccount.Controls.Add(this.lblContractor);
            this.pnlAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAccount.Location = new System.Drawing.Point(3, 3);
            this.pnlAccount.Name = "pnlAccount";
            this.pnlAccount.Size = new System.Drawing.Size(778, 34);
            this.pnlAccount.TabIndex = 0;
            // 
            // btnAccountEdit
            // 
            this.btnAccountEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccountEdit.Image = magazyn.Properties.Resources.MenuOdbiorcy;
            this.btnAccountEdit.Location = new System.Drawing.Point(467, 5);
            this.btnAccountEdit.Name = "btnAccountEdit";
            this.btnAccountEdit.Size = new System.Drawing.Size(30, 24);
            this.btnAccountEdit.TabIndex = 82;
            this.btnAccountEdit.UseVisualStyleBackColor = true;
            this.btnAccountEdit.Click += new System.EventHandler(this.btnAccountEdit_Click);
            // 
            // cmbCompany
            // 
            this.cmbCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompany.FormattingEnabled = true;
            this.cmbCompany.Location = new System.Drawing.Point(560, 7);
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Size = new System.Drawing.Size(181, 21);
            this.cmbCompany.TabIndex = 3;
            this.cmbCompany.Tag = "IDCompany";
            this.cmbCompany.SelectedValueChanged += new System.EventHandler(this.cmbCompany_SelectedValueChanged);
            // 
            // lblCompany
            // 
            this.lblCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompany.Location = new System.Drawing.Point(510, 11);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(44, 13);
            this.lblCompany.TabIndex = 81;
            this.lblCompany.Text = "Firma:";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnLabel
            // 
            this.btnLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLabel.Image = magazyn.Properties.Resources.letter;
            this.btnLabel.Location = new System.Drawing.Point(431, 5);
            this.btnLabel.Name = "btnLabel";
            this.btnLabel.Size = new System.Drawing.Size(30, 24);
            this.btnLabel.TabIndex = 2;
            this.btnLabel.UseVisualStyleBackColor = true;
            this.btnLabel.Click += new System.EventHandler(this.btnLabel_Click);
            // 
            // lormenexAccount
            // 
            this.lormenexAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lormenexAccount.AutoLinkItemAndAccountColumns = false;
            this.lormenexAccount.BindIfNotEnabled = true;
            this.lormenexAccount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexAccount.CustomBinder = null;
            this.lormenexAccount.DynamicGrid = null;
            this.lormenexAccount.FiltersTable = "Filters";
            this.lormenexAccount.GridSettingsTable = "GridSettings";
            this.lormenexAccount.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexAccount.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexAccount.IdColumn = null;
            this.lormenexAccount.Location = new System.Drawing.Point(104, 7);
            this.lormenexAccount.Mandatory = false;
            this.lormenexAccount.Name = "lormenexAccount";
            this.lormenexAccount.NameColumn = null;
            this.lormenexAccount.ReadOnly = false;
            this.lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexAccount.SelectedID = -2147483648;
            this.lormenexAccount.Size = new System.Drawing.Size(285, 20);
            this.lormenexAccount.SqlConnectionString = null;
            this.lormenexAccount.SqlParameters = null;
            this.lormenexAccount.SqlQuery = null;
            this.lormenexAccount.TabIndex = 0;
            this.lormenexAccount.Tag = "IDAccount";
            this.lormenexAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexAccount_SelectedItemChanged);
            this.lormenexAccount.FocusLeave += new System.EventHandler<System.EventArgs>(this.lormenexAccount_FocusLeave);
            // 
            // btnAddContractor
            // 
            this.btnAddContractor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddContractor.Image = magazyn.Properties.Resources.Dodaj;
            this.btnAddContractor.Location = new System.Drawing.Point(395, 5);
            this.btnAddContractor.Name = "btnAddContractor";
            this.btnAddContractor.Size = new System.Drawing.Size(30, 24);
            this.btnAddContractor.TabIndex = 1;
            this.btnAddContractor.Tag = "";
            this.btnAddContractor.UseVisualStyleBackColor = true;
            this.btnAddContractor.Click += new System.EventHandler(this.btnAddContractor_Click);
            // 
            // lblContractor
            // 
            this.lblContractor.Location = new System.Drawing.Point(3, 10);
            this.lblContractor.Name = "lblContractor";
            this.lblContractor.Size = new System.Drawing.Size(95, 13);
            this.lblContractor.TabIndex = 80;
            this.lblContractor.Text = "Kontrahent";
            this.lblContractor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlRemarks
            // 
            this.pnlRemarks.Controls.Add(this.txtRemarks);
            this.pnlRemarks.Controls.Add(lblComment);
            this.pnlRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRemarks.Location = new System.Drawing.Point(3, 240);
            this.pnlRemarks.Name = "pnlRemarks";
            this.pnlRemarks.Size = new System.Drawing.Size(778, 40);
            this.pnlRemarks.TabIndex = 2;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(104, 5);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtRemarks.Size = new System.Drawing.Size(637, 31);
            this.txtRemarks.TabIndex = 0;
            this.txtRemarks.Tag = "Remarks";
            this.txtRemarks.Text = "";
            this.txtRemarks.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtComment_KeyPress);
            // 
            // pnlWeight
            // 
            this.pnlWeight.Controls.Add(this.btnSetScaleToZero);
            this.pnlWeight.Controls.Add(this.txtRTWeight);
            this.pnlWeight.Controls.Add(this.lblScalesUnit);
            this.pnlWeight.Controls.Add(this.btnWeighingMachines);
            this.pnlWeight.Controls.Add(this.btnWeighTare);
            this.pnlWeight.Controls.Add(label9);
            this.pnlWeight.Controls.Add(this.txtWeightTare);
            this.pnlWeight.Controls.Add(this.btnWeighGross);
            this.pnlWeight.Controls.Add(label8);
            this.pnlWeight.Controls.Add(this.txtWeightGross);
            this.pnlWeight.Controls.Add(label7);
            this.pnlWeight.Controls.Add(this.txtWeightNet);
            this.pnlWeight.Controls.Add(this.cmbWeighingMachine);
            this.pnlWeight.Controls.Add(this.label6);
            this.pnlWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWeight.Location = new System.Drawing.Point(3, 154);
            this.pnlWeight.Name = "pnlWeight";
            this.pnlWeight.Size = new System.Drawing.Size(778, 80);
            this.pnlWeight.TabIndex = 6;
            // 
            // btnSetScaleToZero
            // 
            this.btnSetScaleToZero.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSetScaleToZero.Location = new System.Drawing.Point(339, 3);
            this.btnSetScaleToZero.Name = "btnSetScaleToZero";
            this.btnSetScaleToZero.Size = new System.Drawing.Size(24, 21);
            this.btnSetScaleToZero.TabIndex = 221;
            this.btnSetScaleToZero.Tag = "";
            this.btnSetScaleToZero.Text = "0";
            this.toolTip1.SetToolTip(this.btnSetScaleToZero, "Zerowanie wagi");
            this.btnSetScaleToZero.UseVisualStyleBackColor = true;
            this.btnSetScaleToZero.Click += new System.EventHandler(this.btnSetScaleToZero_Click);
            // 
            // txtRTWeight
            // 
            this.txtRTWeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtRTWeight.Font = new System.Drawing.Font("Courier New", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtRTWeight.ForeColor = System.Drawing.Color.White;
            this.txtRTWeight.Location = new System.Drawing.Point(137, 30);
            this.txtRTWeight.Name = "txtRTWeight";
            this.txtRTWeight.ReadOnly = true;
            this.txtRTWeight.Size = new System.Drawing.Size(158, 29);
            this.txtRTWeight.TabIndex = 220;
            this.txtRTWeight.Text = "_";
            this.txtRTWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblScalesUnit
            // 
            this.lblScalesUnit.AutoSize = true;
            this.lblScalesUnit.Location = new System.Drawing.Point(336, 6);
            this.lblScalesUnit.Name = "lblScalesUnit";
            this.lblScalesUnit.Size = new System.Drawing.Size(10, 13);
            this.lblScalesUnit.TabIndex = 219;
            this.lblScalesUnit.Text = ".";
            this.lblScalesUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnWeighingMachines
            // 
            this.btnWeighingMachines.Image = ((System.Drawing.Image)(resources.GetObject("btnWeighingMachines.Image")));
            this.btnWeighingMachines.Location = new System.Drawing.Point(301, 2);
            this.btnWeighingMachines.Name = "btnWeighingMachines";
            this.btnWeighingMachines.Size = new System.Drawing.Size(32, 30);
            this.btnWeighingMachines.TabIndex = 218;
            this.btnWeighingMachines.UseVisualStyleBackColor = true;
            this.btnWeighingMachines.Click += new System.EventHandler(this.btnWeighingMachines_Click);
            // 
            // btnWeighTare
            // 
            this.btnWeighTare.AutoSize = true;
            this.btnWeighTare.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnWeighTare.Location = new System.Drawing.Point(603, 54);
            this.btnWeighTare.Name = "btnWeighTare";
            this.btnWeighTare.Size = new System.Drawing.Size(41, 23);
            this.btnWeighTare.TabIndex = 217;
            this.btnWeighTare.Text = "zważ";
            this.btnWeighTare.UseVisualStyleBackColor = true;
            this.btnWeighTare.Click += new System.EventHandler(this.btnWeighTare_Click);
            // 
            // txtWeightTare
            // 
            this.txtWeightTare.BackColor = System.Drawing.SystemColors.Window;
            this.txtWeightTare.BindIfNotEnabled = true;
            this.txtWeightTare.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtWeightTare.CustomBinder = null;
            this.txtWeightTare.FormatError = false;
            this.txtWeightTare.Location = new System.Drawing.Point(497, 56);
            this.txtWeightTare.Mandatory = false;
            this.txtWeightTare.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtWeightTare.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtWeightTare.Name = "txtWeightTare";
            this.txtWeightTare.Precision = 0;
            this.txtWeightTare.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtWeightTare.Size = new System.Drawing.Size(98, 20);
            this.txtWeightTare.TabIndex = 215;
            this.txtWeightTare.Tag = "WeightTare";
            this.txtWeightTare.ToolTip = null;
            this.txtWeightTare.ToolTipDuration = 3000;
            this.txtWeightTare.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtWeightTare.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // btnWeighGross
            // 
            this.btnWeighGross.AutoSize = true;
            this.btnWeighGross.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnWeighGross.Location = new System.Drawing.Point(603, 28);
            this.btnWeighGross.Name = "btnWeighGross";
            this.btnWeighGross.Size = new System.Drawing.Size(41, 23);
            this.btnWeighGross.TabIndex = 214;
            this.btnWeighGross.Text = "zważ";
            this.btnWeighGross.UseVisualStyleBackColor = true;
            this.btnWeighGross.Click += new System.EventHandler(this.btnWeighGross_Click);
            // 
            // txtWeightGross
            // 
            this.txtWeightGross.BackColor = System.Drawing.SystemColors.Window;
            this.txtWeightGross.BindIfNotEnabled = true;
            this.txtWeightGross.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtWeightGross.CustomBinder = null;
            this.txtWeightGross.FormatError = false;
            this.txtWeightGross.Location = new System.Drawing.Point(497, 30);
            this.txtWeightGross.Mandatory = false;
            this.txtWeightGross.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtWeightGross.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtWeightGross.Name = "txtWeightGross";
            this.txtWeightGross.Precision = 0;
            this.txtWeightGross.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtWeightGross.Size = new System.Drawing.Size(98, 20);
            this.txtWeightGross.TabIndex = 212;
            this.txtWeightGross.Tag = "WeightGross";
            this.txtWeightGross.ToolTip = null;
            this.txtWeightGross.ToolTipDuration = 3000;
            this.txtWeightGross.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtWeightGross.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // txtWeightNet
            // 
            this.txtWeightNet.BackColor = System.Drawing.SystemColors.Control;
            this.txtWeightNet.BindIfNotEnabled = true;
            this.txtWeightNet.BindingMode = magazyn.Logika.Binding.BindingModes.OnlyRead;
            this.txtWeightNet.CustomBinder = null;
            this.txtWeightNet.FormatError = false;
            this.txtWeightNet.Location = new System.Drawing.Point(497, 4);
            this.txtWeightNet.Mandatory = false;
            this.txtWeightNet.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtWeightNet.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtWeightNet.Name = "txtWeightNet";
            this.txtWeightNet.Precision = 0;
            this.txtWeightNet.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtWeightNet.ReadOnly = true;
            this.txtWeightNet.Size = new System.Drawing.Size(98, 20);
            this.txtWeightNet.TabIndex = 210;
            this.txtWeightNet.Tag = "";
            this.txtWeightNet.ToolTip = null;
            this.txtWeightNet.ToolTipDuration = 3000;
            this.txtWeightNet.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtWeightNet.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // cmbWeighingMachine
            // 
            this.cmbWeighingMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWeighingMachine.FormattingEnabled = true;
            this.cmbWeighingMachine.Location = new System.Drawing.Point(137, 3);
            this.cmbWeighingMachine.Name = "cmbWeighingMachine";
            this.cmbWeighingMachine.Size = new System.Drawing.Size(158, 21);
            this.cmbWeighingMachine.TabIndex = 203;
            this.cmbWeighingMachine.SelectedValueChanged += new System.EventHandler(this.cmbWeighingMachine_SelectedValueChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(7, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(124, 13);
            this.label6.TabIndex = 204;
            this.label6.Text = "Urządzenie wagowe";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmWeightDocEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Grid = this.dgElements;
            this.Name = "frmWeightDocEdit";
            this.Tag = "WeightDocuments";
            this.Toolbar = this.gridToolbar;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWeightDocEdit_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWeightDocEdit_FormClosed);
            this.Load += new System.EventHandler(this.frmWeightDocEdit_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlProperies.ResumeLayout(false);
            this.pnlProperies.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.pnlAccount.ResumeLayout(false);
            this.pnlRemarks.ResumeLayout(false);
            this.pnlWeight.ResumeLayout(false);
            this.pnlWeight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlProperies;
        private System.Windows.Forms.Panel pnlButtons;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private magazyn.Controls.LMTextBox txtNumber;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private magazyn.Controls.PopupButton pbtnGenerate;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnPDF;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Panel pnlAccount;
        private System.Windows.Forms.ComboBox cmbCompany;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Button btnLabel;
        private magazyn.HintTextBoxNS.HintTextBox lormenexAccount;
        private System.Windows.Forms.Button btnAddContractor;
        private System.Windows.Forms.Label lblContractor;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.Panel pnlRemarks;
        private System.Windows.Forms.RichTextBox txtRemarks;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ContextMenuStrip ctxGenerate;
        private System.Windows.Forms.ToolStripButton btnRelations;
        private System.Windows.Forms.Button btnTemplates;
        private System.Windows.Forms.Button btnAccountEdit;
        private System.Windows.Forms.DateTimePicker dtpLeaveDate;
        private System.Windows.Forms.DateTimePicker dtpArrivalDate;
        private System.Windows.Forms.Panel pnlWeight;
        private System.Windows.Forms.RadioButton rbIssue;
        private System.Windows.Forms.RadioButton rbReceive;
        private System.Windows.Forms.Button btnWeighTare;
        private magazyn.Controls.LMTextBox txtWeightTare;
        private System.Windows.Forms.Button btnWeighGross;
        private magazyn.Controls.LMTextBox txtWeightGross;
        private magazyn.Controls.LMTextBox txtWeightNet;
        private System.Windows.Forms.ComboBox cmbWeighingMachine;
        private System.Windows.Forms.Label label6;
        private magazyn.Controls.LMTextBox txtTransportNr;
        private System.Windows.Forms.Button btnWeighingMachines;
        private System.Windows.Forms.Label lblScalesUnit;
        private System.Windows.Forms.TextBox txtRTWeight;
        private System.Windows.Forms.Button btnSetScaleToZero;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
