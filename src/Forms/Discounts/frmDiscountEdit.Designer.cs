namespace magazyn.Forms.Discounts
{
	partial class frmDiscountEdit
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDiscountEdit));
			this.grpAccounts = new System.Windows.Forms.GroupBox();
			this.btnSelectAccounts = new System.Windows.Forms.Button();
			this.lblAccounts = new System.Windows.Forms.Label();
			this.rbSelectedAccounts = new System.Windows.Forms.RadioButton();
			this.rbAllAccounts = new System.Windows.Forms.RadioButton();
			this.grpItems = new System.Windows.Forms.GroupBox();
			this.btnSelectItems = new System.Windows.Forms.Button();
			this.lblItems = new System.Windows.Forms.Label();
			this.rbItemsSelected = new System.Windows.Forms.RadioButton();
			this.rbItemsAll = new System.Windows.Forms.RadioButton();
			this.grpPeriod = new System.Windows.Forms.GroupBox();
			this.dtpEnd = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.dtpStart = new System.Windows.Forms.DateTimePicker();
			this.rbSelectedTime = new System.Windows.Forms.RadioButton();
			this.rbAllTime = new System.Windows.Forms.RadioButton();
			this.grpValue = new System.Windows.Forms.GroupBox();
			this.lblThresholds = new System.Windows.Forms.Label();
			this.btnThresholds = new System.Windows.Forms.Button();
			this.lblPriceDesc = new System.Windows.Forms.Label();
			this.numPrice = new System.Windows.Forms.NumericUpDown();
			this.rbPrice = new System.Windows.Forms.RadioButton();
			this.lblValueDesc = new System.Windows.Forms.Label();
			this.lblPercentDesc = new System.Windows.Forms.Label();
			this.numValue = new System.Windows.Forms.NumericUpDown();
			this.rbValue = new System.Windows.Forms.RadioButton();
			this.lblPercent = new System.Windows.Forms.Label();
			this.numPercent = new System.Windows.Forms.NumericUpDown();
			this.rbThresholds = new System.Windows.Forms.RadioButton();
			this.rbPercent = new System.Windows.Forms.RadioButton();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.grpAccounts.SuspendLayout();
			this.grpItems.SuspendLayout();
			this.grpPeriod.SuspendLayout();
			this.grpValue.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numPrice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPercent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// grpAccounts
			// 
			this.grpAccounts.Controls.Add(this.btnSelectAccounts);
			this.grpAccounts.Controls.Add(this.lblAccounts);
			this.grpAccounts.Controls.Add(this.rbSelectedAccounts);
			this.grpAccounts.Controls.Add(this.rbAllAccounts);
			this.grpAccounts.Location = new System.Drawing.Point(12, 47);
			this.grpAccounts.Name = "grpAccounts";
			this.grpAccounts.Size = new System.Drawing.Size(568, 73);
			this.grpAccounts.TabIndex = 0;
			this.grpAccounts.TabStop = false;
			this.grpAccounts.Text = "Kontrahenci";
			// 
			// btnSelectAccounts
			// 
			this.btnSelectAccounts.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectAccounts.Image")));
			this.btnSelectAccounts.Location = new System.Drawing.Point(176, 39);
			this.btnSelectAccounts.Name = "btnSelectAccounts";
			this.btnSelectAccounts.Size = new System.Drawing.Size(24, 23);
			this.btnSelectAccounts.TabIndex = 10;
			this.btnSelectAccounts.UseVisualStyleBackColor = true;
			this.btnSelectAccounts.Click += new System.EventHandler(this.btnSelectAccounts_Click);
			// 
			// lblAccounts
			// 
			this.lblAccounts.AutoSize = true;
			this.lblAccounts.Location = new System.Drawing.Point(206, 44);
			this.lblAccounts.Name = "lblAccounts";
			this.lblAccounts.Size = new System.Drawing.Size(155, 13);
			this.lblAccounts.TabIndex = 2;
			this.lblAccounts.Text = "Kontrahent A, Kontrahent B, ....";
			// 
			// rbSelectedAccounts
			// 
			this.rbSelectedAccounts.AutoSize = true;
			this.rbSelectedAccounts.Location = new System.Drawing.Point(6, 42);
			this.rbSelectedAccounts.Name = "rbSelectedAccounts";
			this.rbSelectedAccounts.Size = new System.Drawing.Size(166, 17);
			this.rbSelectedAccounts.TabIndex = 1;
			this.rbSelectedAccounts.TabStop = true;
			this.rbSelectedAccounts.Text = "Wybrana grupa kontrahentów";
			this.rbSelectedAccounts.UseVisualStyleBackColor = true;
			// 
			// rbAllAccounts
			// 
			this.rbAllAccounts.AutoSize = true;
			this.rbAllAccounts.Location = new System.Drawing.Point(6, 19);
			this.rbAllAccounts.Name = "rbAllAccounts";
			this.rbAllAccounts.Size = new System.Drawing.Size(126, 17);
			this.rbAllAccounts.TabIndex = 0;
			this.rbAllAccounts.TabStop = true;
			this.rbAllAccounts.Text = "Wszyscy kontrahenci";
			this.rbAllAccounts.UseVisualStyleBackColor = true;
			this.rbAllAccounts.CheckedChanged += new System.EventHandler(this.grpAccountsRadioButtons_CheckedChanged);
			// 
			// grpItems
			// 
			this.grpItems.Controls.Add(this.btnSelectItems);
			this.grpItems.Controls.Add(this.lblItems);
			this.grpItems.Controls.Add(this.rbItemsSelected);
			this.grpItems.Controls.Add(this.rbItemsAll);
			this.grpItems.Location = new System.Drawing.Point(12, 126);
			this.grpItems.Name = "grpItems";
			this.grpItems.Size = new System.Drawing.Size(568, 68);
			this.grpItems.TabIndex = 1;
			this.grpItems.TabStop = false;
			this.grpItems.Text = "Towary";
			// 
			// btnSelectItems
			// 
			this.btnSelectItems.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectItems.Image")));
			this.btnSelectItems.Location = new System.Drawing.Point(153, 39);
			this.btnSelectItems.Name = "btnSelectItems";
			this.btnSelectItems.Size = new System.Drawing.Size(24, 23);
			this.btnSelectItems.TabIndex = 9;
			this.btnSelectItems.UseVisualStyleBackColor = true;
			this.btnSelectItems.Click += new System.EventHandler(this.btnSelectItems_Click);
			// 
			// lblItems
			// 
			this.lblItems.AutoSize = true;
			this.lblItems.Location = new System.Drawing.Point(182, 44);
			this.lblItems.Name = "lblItems";
			this.lblItems.Size = new System.Drawing.Size(151, 13);
			this.lblItems.TabIndex = 8;
			this.lblItems.Text = "Towar A, Towar B, Towar C....";
			// 
			// rbItemsSelected
			// 
			this.rbItemsSelected.AutoSize = true;
			this.rbItemsSelected.Location = new System.Drawing.Point(6, 42);
			this.rbItemsSelected.Name = "rbItemsSelected";
			this.rbItemsSelected.Size = new System.Drawing.Size(141, 17);
			this.rbItemsSelected.TabIndex = 7;
			this.rbItemsSelected.TabStop = true;
			this.rbItemsSelected.Text = "Wybrana grupa towarów";
			this.rbItemsSelected.UseVisualStyleBackColor = true;
			// 
			// rbItemsAll
			// 
			this.rbItemsAll.AutoSize = true;
			this.rbItemsAll.Location = new System.Drawing.Point(6, 19);
			this.rbItemsAll.Name = "rbItemsAll";
			this.rbItemsAll.Size = new System.Drawing.Size(107, 17);
			this.rbItemsAll.TabIndex = 6;
			this.rbItemsAll.TabStop = true;
			this.rbItemsAll.Text = "Wszystkie towary";
			this.rbItemsAll.UseVisualStyleBackColor = true;
			this.rbItemsAll.CheckedChanged += new System.EventHandler(this.grpItemsRadioButtons_CheckedChanged);
			// 
			// grpPeriod
			// 
			this.grpPeriod.Controls.Add(this.dtpEnd);
			this.grpPeriod.Controls.Add(this.label1);
			this.grpPeriod.Controls.Add(this.dtpStart);
			this.grpPeriod.Controls.Add(this.rbSelectedTime);
			this.grpPeriod.Controls.Add(this.rbAllTime);
			this.grpPeriod.Location = new System.Drawing.Point(12, 200);
			this.grpPeriod.Name = "grpPeriod";
			this.grpPeriod.Size = new System.Drawing.Size(568, 73);
			this.grpPeriod.TabIndex = 12;
			this.grpPeriod.TabStop = false;
			this.grpPeriod.Text = "Okres obowiązywania rabatu";
			// 
			// dtpEnd
			// 
			this.dtpEnd.Location = new System.Drawing.Point(248, 42);
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.Size = new System.Drawing.Size(132, 20);
			this.dtpEnd.TabIndex = 10;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(223, 44);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(19, 13);
			this.label1.TabIndex = 9;
			this.label1.Text = "do";
			// 
			// dtpStart
			// 
			this.dtpStart.Location = new System.Drawing.Point(85, 42);
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.Size = new System.Drawing.Size(132, 20);
			this.dtpStart.TabIndex = 8;
			// 
			// rbSelectedTime
			// 
			this.rbSelectedTime.AutoSize = true;
			this.rbSelectedTime.Location = new System.Drawing.Point(6, 42);
			this.rbSelectedTime.Name = "rbSelectedTime";
			this.rbSelectedTime.Size = new System.Drawing.Size(73, 17);
			this.rbSelectedTime.TabIndex = 7;
			this.rbSelectedTime.TabStop = true;
			this.rbSelectedTime.Text = "Zakres od";
			this.rbSelectedTime.UseVisualStyleBackColor = true;
			// 
			// rbAllTime
			// 
			this.rbAllTime.AutoSize = true;
			this.rbAllTime.Location = new System.Drawing.Point(6, 19);
			this.rbAllTime.Name = "rbAllTime";
			this.rbAllTime.Size = new System.Drawing.Size(72, 17);
			this.rbAllTime.TabIndex = 6;
			this.rbAllTime.TabStop = true;
			this.rbAllTime.Text = "Cały czas";
			this.rbAllTime.UseVisualStyleBackColor = true;
			this.rbAllTime.CheckedChanged += new System.EventHandler(this.grpPeriodRadioButtons_CheckedChanged);
			// 
			// grpValue
			// 
			this.grpValue.Controls.Add(this.lblThresholds);
			this.grpValue.Controls.Add(this.btnThresholds);
			this.grpValue.Controls.Add(this.lblPriceDesc);
			this.grpValue.Controls.Add(this.numPrice);
			this.grpValue.Controls.Add(this.rbPrice);
			this.grpValue.Controls.Add(this.lblValueDesc);
			this.grpValue.Controls.Add(this.lblPercentDesc);
			this.grpValue.Controls.Add(this.numValue);
			this.grpValue.Controls.Add(this.rbValue);
			this.grpValue.Controls.Add(this.lblPercent);
			this.grpValue.Controls.Add(this.numPercent);
			this.grpValue.Controls.Add(this.rbThresholds);
			this.grpValue.Controls.Add(this.rbPercent);
			this.grpValue.Location = new System.Drawing.Point(12, 279);
			this.grpValue.Name = "grpValue";
			this.grpValue.Size = new System.Drawing.Size(568, 120);
			this.grpValue.TabIndex = 13;
			this.grpValue.TabStop = false;
			this.grpValue.Text = "Wartość rabatu";
			// 
			// lblThresholds
			// 
			this.lblThresholds.AutoSize = true;
			this.lblThresholds.Location = new System.Drawing.Point(171, 93);
			this.lblThresholds.Name = "lblThresholds";
			this.lblThresholds.Size = new System.Drawing.Size(144, 13);
			this.lblThresholds.TabIndex = 14;
			this.lblThresholds.Text = "Ilość zdefinowanych progów:";
			// 
			// btnThresholds
			// 
			this.btnThresholds.Image = ((System.Drawing.Image)(resources.GetObject("btnThresholds.Image")));
			this.btnThresholds.Location = new System.Drawing.Point(141, 88);
			this.btnThresholds.Name = "btnThresholds";
			this.btnThresholds.Size = new System.Drawing.Size(24, 23);
			this.btnThresholds.TabIndex = 11;
			this.btnThresholds.UseVisualStyleBackColor = true;
			this.btnThresholds.Click += new System.EventHandler(this.btnThresholds_Click);
			// 
			// lblPriceDesc
			// 
			this.lblPriceDesc.AutoSize = true;
			this.lblPriceDesc.Location = new System.Drawing.Point(241, 67);
			this.lblPriceDesc.Name = "lblPriceDesc";
			this.lblPriceDesc.Size = new System.Drawing.Size(0, 13);
			this.lblPriceDesc.TabIndex = 13;
			// 
			// numPrice
			// 
			this.numPrice.Location = new System.Drawing.Point(141, 65);
			this.numPrice.Name = "numPrice";
			this.numPrice.Size = new System.Drawing.Size(72, 20);
			this.numPrice.TabIndex = 11;
			this.numPrice.ValueChanged += new System.EventHandler(this.numPrice_ValueChanged);
			// 
			// rbPrice
			// 
			this.rbPrice.AutoSize = true;
			this.rbPrice.Location = new System.Drawing.Point(7, 68);
			this.rbPrice.Name = "rbPrice";
			this.rbPrice.Size = new System.Drawing.Size(83, 17);
			this.rbPrice.TabIndex = 10;
			this.rbPrice.TabStop = true;
			this.rbPrice.Text = "Nowa cena:";
			this.rbPrice.UseVisualStyleBackColor = true;
			this.rbPrice.CheckedChanged += new System.EventHandler(this.grpValueRadioButtons_CheckedChanged);
			// 
			// lblValueDesc
			// 
			this.lblValueDesc.AutoSize = true;
			this.lblValueDesc.Location = new System.Drawing.Point(241, 44);
			this.lblValueDesc.Name = "lblValueDesc";
			this.lblValueDesc.Size = new System.Drawing.Size(0, 13);
			this.lblValueDesc.TabIndex = 9;
			// 
			// lblPercentDesc
			// 
			this.lblPercentDesc.AutoSize = true;
			this.lblPercentDesc.Location = new System.Drawing.Point(240, 21);
			this.lblPercentDesc.Name = "lblPercentDesc";
			this.lblPercentDesc.Size = new System.Drawing.Size(0, 13);
			this.lblPercentDesc.TabIndex = 8;
			// 
			// numValue
			// 
			this.numValue.Location = new System.Drawing.Point(141, 42);
			this.numValue.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.numValue.Name = "numValue";
			this.numValue.Size = new System.Drawing.Size(72, 20);
			this.numValue.TabIndex = 6;
			this.numValue.ValueChanged += new System.EventHandler(this.numValue_ValueChanged);
			// 
			// rbValue
			// 
			this.rbValue.AutoSize = true;
			this.rbValue.Location = new System.Drawing.Point(7, 45);
			this.rbValue.Name = "rbValue";
			this.rbValue.Size = new System.Drawing.Size(106, 17);
			this.rbValue.TabIndex = 5;
			this.rbValue.TabStop = true;
			this.rbValue.Text = "Stała - kwotowa:";
			this.rbValue.UseVisualStyleBackColor = true;
			this.rbValue.CheckedChanged += new System.EventHandler(this.grpValueRadioButtons_CheckedChanged);
			// 
			// lblPercent
			// 
			this.lblPercent.AutoSize = true;
			this.lblPercent.Location = new System.Drawing.Point(219, 21);
			this.lblPercent.Name = "lblPercent";
			this.lblPercent.Size = new System.Drawing.Size(15, 13);
			this.lblPercent.TabIndex = 3;
			this.lblPercent.Text = "%";
			// 
			// numPercent
			// 
			this.numPercent.DecimalPlaces = 2;
			this.numPercent.Location = new System.Drawing.Point(141, 19);
			this.numPercent.Name = "numPercent";
			this.numPercent.Size = new System.Drawing.Size(72, 20);
			this.numPercent.TabIndex = 2;
			this.numPercent.Value = new decimal(new int[] {
            1,
            0,
            0,
            458752});
			this.numPercent.ValueChanged += new System.EventHandler(this.numPercent_ValueChanged);
			// 
			// rbThresholds
			// 
			this.rbThresholds.AutoSize = true;
			this.rbThresholds.Location = new System.Drawing.Point(7, 91);
			this.rbThresholds.Name = "rbThresholds";
			this.rbThresholds.Size = new System.Drawing.Size(124, 17);
			this.rbThresholds.TabIndex = 1;
			this.rbThresholds.TabStop = true;
			this.rbThresholds.Text = "Uzależniona od ilości";
			this.rbThresholds.UseVisualStyleBackColor = true;
			this.rbThresholds.CheckedChanged += new System.EventHandler(this.grpValueRadioButtons_CheckedChanged);
			// 
			// rbPercent
			// 
			this.rbPercent.AutoSize = true;
			this.rbPercent.Location = new System.Drawing.Point(6, 22);
			this.rbPercent.Name = "rbPercent";
			this.rbPercent.Size = new System.Drawing.Size(119, 17);
			this.rbPercent.TabIndex = 0;
			this.rbPercent.TabStop = true;
			this.rbPercent.Text = "Stała - procentowa:";
			this.rbPercent.UseVisualStyleBackColor = true;
			this.rbPercent.CheckedChanged += new System.EventHandler(this.grpValueRadioButtons_CheckedChanged);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblName.Location = new System.Drawing.Point(76, 13);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(106, 16);
			this.lblName.TabIndex = 14;
			this.lblName.Text = "Nazwa rabatu:";
			// 
			// txtName
			// 
			this.txtName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Location = new System.Drawing.Point(188, 12);
			this.txtName.MaxLength = 255;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(299, 20);
			this.txtName.TabIndex = 15;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(505, 412);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "&Anuluj";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(424, 412);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 17;
			this.btnSave.Text = "Zapisz";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// frmDiscountEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(592, 447);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.grpValue);
			this.Controls.Add(this.grpPeriod);
			this.Controls.Add(this.grpItems);
			this.Controls.Add(this.grpAccounts);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmDiscountEdit";
			this.Text = "Definicja nowego rabatu";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDiscountEdit_FormClosing);
			this.Load += new System.EventHandler(this.frmDiscountEdit_Load);
			this.grpAccounts.ResumeLayout(false);
			this.grpAccounts.PerformLayout();
			this.grpItems.ResumeLayout(false);
			this.grpItems.PerformLayout();
			this.grpPeriod.ResumeLayout(false);
			this.grpPeriod.PerformLayout();
			this.grpValue.ResumeLayout(false);
			this.grpValue.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numPrice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPercent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.GroupBox grpAccounts;
		private System.Windows.Forms.RadioButton rbSelectedAccounts;
		private System.Windows.Forms.RadioButton rbAllAccounts;
		private System.Windows.Forms.GroupBox grpItems;
		private System.Windows.Forms.RadioButton rbItemsSelected;
		private System.Windows.Forms.RadioButton rbItemsAll;
		private System.Windows.Forms.GroupBox grpPeriod;
		private System.Windows.Forms.DateTimePicker dtpEnd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dtpStart;
		private System.Windows.Forms.RadioButton rbSelectedTime;
		private System.Windows.Forms.RadioButton rbAllTime;
		private System.Windows.Forms.GroupBox grpValue;
		private System.Windows.Forms.Label lblPercent;
		private System.Windows.Forms.NumericUpDown numPercent;
		private System.Windows.Forms.RadioButton rbThresholds;
		private System.Windows.Forms.RadioButton rbPercent;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnSelectAccounts;
		private System.Windows.Forms.Label lblAccounts;
		private System.Windows.Forms.Button btnSelectItems;
		private System.Windows.Forms.Label lblItems;
		private System.Windows.Forms.RadioButton rbValue;
		private System.Windows.Forms.NumericUpDown numValue;
		private System.Windows.Forms.NumericUpDown numPrice;
		private System.Windows.Forms.RadioButton rbPrice;
		private System.Windows.Forms.Label lblValueDesc;
		private System.Windows.Forms.Label lblPercentDesc;
		private System.Windows.Forms.Label lblPriceDesc;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Label lblThresholds;
		private System.Windows.Forms.Button btnThresholds;
	}
}
