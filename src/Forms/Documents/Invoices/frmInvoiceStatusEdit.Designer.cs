namespace magazyn.Forms.Documents.Invoices {
	partial class frmInvoiceStatusEdit {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmInvoiceStatusEdit ) );
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.grpAction = new System.Windows.Forms.GroupBox();
			this.chkSellDocGenerated = new magazyn.Controls.LMCheckBox();
			this.chkPartlialyPaid = new magazyn.Controls.LMCheckBox();
			this.chkOverPaid = new magazyn.Controls.LMCheckBox();
			this.chkFullyPaid = new magazyn.Controls.LMCheckBox();
			this.chkDefault = new magazyn.Controls.LMCheckBox();
			this.chkNone = new magazyn.Controls.LMCheckBox();
			this.chkIsPaid = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkIgnoreBlockingItems = new System.Windows.Forms.CheckBox();
			this.grpAction.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnOK.Location = new System.Drawing.Point( 218, 323 );
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size( 75, 23 );
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point( 299, 323 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Anuluj";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point( 102, 9 );
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size( 272, 20 );
			this.txtValue.TabIndex = 0;
			this.txtValue.Tag = "Name";
			this.txtValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtValue_KeyPress );
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point( 12, 9 );
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size( 81, 20 );
			this.lblName.TabIndex = 3;
			this.lblName.Text = "Nazwa";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpAction
			// 
			this.grpAction.Controls.Add( this.chkSellDocGenerated );
			this.grpAction.Controls.Add( this.chkPartlialyPaid );
			this.grpAction.Controls.Add( this.chkOverPaid );
			this.grpAction.Controls.Add( this.chkFullyPaid );
			this.grpAction.Controls.Add( this.chkDefault );
			this.grpAction.Controls.Add( this.chkNone );
			this.grpAction.Location = new System.Drawing.Point( 15, 53 );
			this.grpAction.Name = "grpAction";
			this.grpAction.Size = new System.Drawing.Size( 359, 172 );
			this.grpAction.TabIndex = 4;
			this.grpAction.TabStop = false;
			this.grpAction.Text = "Akcja wyzwalająca";
			// 
			// chkSellDocGenerated
			// 
			this.chkSellDocGenerated.AutoSize = true;
			this.chkSellDocGenerated.BindIfNotEnabled = true;
			this.chkSellDocGenerated.BindingMode = magazyn.Logika.Binding.BindingModes.None;
			this.chkSellDocGenerated.CustomBinder = null;
			this.chkSellDocGenerated.Location = new System.Drawing.Point( 6, 144 );
			this.chkSellDocGenerated.Mandatory = false;
			this.chkSellDocGenerated.Name = "chkSellDocGenerated";
			this.chkSellDocGenerated.Size = new System.Drawing.Size( 328, 17 );
			this.chkSellDocGenerated.TabIndex = 5;
			this.chkSellDocGenerated.Tag = "16";
			this.chkSellDocGenerated.Text = "Ustaw gdy na podstawie dokumentu wygenerowano FV/FZ/Par";
			this.chkSellDocGenerated.UseVisualStyleBackColor = true;
			// 
			// chkPartlialyPaid
			// 
			this.chkPartlialyPaid.AutoSize = true;
			this.chkPartlialyPaid.BindIfNotEnabled = true;
			this.chkPartlialyPaid.BindingMode = magazyn.Logika.Binding.BindingModes.None;
			this.chkPartlialyPaid.CustomBinder = null;
			this.chkPartlialyPaid.Location = new System.Drawing.Point( 6, 65 );
			this.chkPartlialyPaid.Mandatory = false;
			this.chkPartlialyPaid.Name = "chkPartlialyPaid";
			this.chkPartlialyPaid.Size = new System.Drawing.Size( 262, 17 );
			this.chkPartlialyPaid.TabIndex = 4;
			this.chkPartlialyPaid.Tag = "2";
			this.chkPartlialyPaid.Text = "Ustaw gdy faktura/paragon częściowo zapłacony";
			this.chkPartlialyPaid.UseVisualStyleBackColor = true;
			this.chkPartlialyPaid.CheckedChanged += new System.EventHandler( this.allChecksButEmpty_CheckedChanged );
			// 
			// chkOverPaid
			// 
			this.chkOverPaid.AutoSize = true;
			this.chkOverPaid.BindIfNotEnabled = true;
			this.chkOverPaid.BindingMode = magazyn.Logika.Binding.BindingModes.None;
			this.chkOverPaid.CustomBinder = null;
			this.chkOverPaid.Location = new System.Drawing.Point( 6, 111 );
			this.chkOverPaid.Mandatory = false;
			this.chkOverPaid.Name = "chkOverPaid";
			this.chkOverPaid.Size = new System.Drawing.Size( 216, 17 );
			this.chkOverPaid.TabIndex = 2;
			this.chkOverPaid.Tag = "8";
			this.chkOverPaid.Text = "Ustaw gdy faktura/paragon nadpłacony";
			this.chkOverPaid.UseVisualStyleBackColor = true;
			this.chkOverPaid.CheckedChanged += new System.EventHandler( this.allChecksButEmpty_CheckedChanged );
			// 
			// chkFullyPaid
			// 
			this.chkFullyPaid.AutoSize = true;
			this.chkFullyPaid.BindIfNotEnabled = true;
			this.chkFullyPaid.BindingMode = magazyn.Logika.Binding.BindingModes.None;
			this.chkFullyPaid.CustomBinder = null;
			this.chkFullyPaid.Location = new System.Drawing.Point( 6, 88 );
			this.chkFullyPaid.Mandatory = false;
			this.chkFullyPaid.Name = "chkFullyPaid";
			this.chkFullyPaid.Size = new System.Drawing.Size( 258, 17 );
			this.chkFullyPaid.TabIndex = 3;
			this.chkFullyPaid.Tag = "4";
			this.chkFullyPaid.Text = "Ustaw gdy faktura/paragon w całości zapłacony";
			this.chkFullyPaid.UseVisualStyleBackColor = true;
			this.chkFullyPaid.CheckedChanged += new System.EventHandler( this.allChecksButEmpty_CheckedChanged );
			// 
			// chkDefault
			// 
			this.chkDefault.AutoSize = true;
			this.chkDefault.BindIfNotEnabled = true;
			this.chkDefault.BindingMode = magazyn.Logika.Binding.BindingModes.None;
			this.chkDefault.CustomBinder = null;
			this.chkDefault.Location = new System.Drawing.Point( 6, 42 );
			this.chkDefault.Mandatory = false;
			this.chkDefault.Name = "chkDefault";
			this.chkDefault.Size = new System.Drawing.Size( 113, 17 );
			this.chkDefault.TabIndex = 1;
			this.chkDefault.Tag = "1";
			this.chkDefault.Text = "Wartość domyślna";
			this.chkDefault.UseVisualStyleBackColor = true;
			this.chkDefault.CheckedChanged += new System.EventHandler( this.allChecksButEmpty_CheckedChanged );
			// 
			// chkNone
			// 
			this.chkNone.AutoSize = true;
			this.chkNone.BindIfNotEnabled = true;
			this.chkNone.BindingMode = magazyn.Logika.Binding.BindingModes.None;
			this.chkNone.CustomBinder = null;
			this.chkNone.Location = new System.Drawing.Point( 6, 19 );
			this.chkNone.Mandatory = false;
			this.chkNone.Name = "chkNone";
			this.chkNone.Size = new System.Drawing.Size( 48, 17 );
			this.chkNone.TabIndex = 0;
			this.chkNone.Tag = "0";
			this.chkNone.Text = "Brak";
			this.chkNone.UseVisualStyleBackColor = true;
			this.chkNone.CheckedChanged += new System.EventHandler( this.chkNone_CheckedChanged );
			// 
			// chkIsPaid
			// 
			this.chkIsPaid.AutoSize = true;
			this.chkIsPaid.Location = new System.Drawing.Point( 6, 19 );
			this.chkIsPaid.Name = "chkIsPaid";
			this.chkIsPaid.Size = new System.Drawing.Size( 210, 17 );
			this.chkIsPaid.TabIndex = 5;
			this.chkIsPaid.Text = "Oznacza że faktura została zapłacona";
			this.chkIsPaid.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add( this.chkIgnoreBlockingItems );
			this.groupBox1.Controls.Add( this.chkIsPaid );
			this.groupBox1.Location = new System.Drawing.Point( 15, 231 );
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size( 359, 80 );
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Pozostałe flagi";
			// 
			// chkIgnoreBlockingItems
			// 
			this.chkIgnoreBlockingItems.AutoSize = true;
			this.chkIgnoreBlockingItems.Location = new System.Drawing.Point( 6, 42 );
			this.chkIgnoreBlockingItems.Name = "chkIgnoreBlockingItems";
			this.chkIgnoreBlockingItems.Size = new System.Drawing.Size( 353, 17 );
			this.chkIgnoreBlockingItems.TabIndex = 6;
			this.chkIgnoreBlockingItems.Text = "Nie powoduje blokowania towarów i nie zmienia kolumny 'zamówione'";
			this.chkIgnoreBlockingItems.UseVisualStyleBackColor = true;
			// 
			// frmInvoiceStatusEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size( 386, 358 );
			this.Controls.Add( this.groupBox1 );
			this.Controls.Add( this.grpAction );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.lblName );
			this.Controls.Add( this.txtValue );
			this.Controls.Add( this.btnOK );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInvoiceStatusEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "InvoiceStatus";
			this.Text = "Edycja statusu";
			this.grpAction.ResumeLayout( false );
			this.grpAction.PerformLayout();
			this.groupBox1.ResumeLayout( false );
			this.groupBox1.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.GroupBox grpAction;
		private magazyn.Controls.LMCheckBox chkOverPaid;
		private magazyn.Controls.LMCheckBox chkFullyPaid;
		private magazyn.Controls.LMCheckBox chkDefault;
		private magazyn.Controls.LMCheckBox chkNone;
		private magazyn.Controls.LMCheckBox chkPartlialyPaid;
		private System.Windows.Forms.CheckBox chkIsPaid;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkIgnoreBlockingItems;
		private magazyn.Controls.LMCheckBox chkSellDocGenerated;
	}
}
