namespace magazyn.Forms.Documents.Invoices {
	partial class frmNewAdvanceInvoice {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmNewAdvanceInvoice ) );
			magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
			this.rbNewAdvance = new System.Windows.Forms.RadioButton();
			this.rbNextAdvance = new System.Windows.Forms.RadioButton();
			this.rbFinalAdvance = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.dgInvoices = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
			this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbNewAdvance
			// 
			this.rbNewAdvance.AutoSize = true;
			this.rbNewAdvance.Location = new System.Drawing.Point( 12, 12 );
			this.rbNewAdvance.Name = "rbNewAdvance";
			this.rbNewAdvance.Size = new System.Drawing.Size( 178, 17 );
			this.rbNewAdvance.TabIndex = 0;
			this.rbNewAdvance.TabStop = true;
			this.rbNewAdvance.Text = "Utwórz nową fakturę zaliczkową";
			this.rbNewAdvance.UseVisualStyleBackColor = true;
			this.rbNewAdvance.CheckedChanged += new System.EventHandler( this.rbNewAdvance_CheckedChanged );
			// 
			// rbNextAdvance
			// 
			this.rbNextAdvance.AutoSize = true;
			this.rbNextAdvance.Location = new System.Drawing.Point( 12, 35 );
			this.rbNextAdvance.Name = "rbNextAdvance";
			this.rbNextAdvance.Size = new System.Drawing.Size( 345, 17 );
			this.rbNextAdvance.TabIndex = 1;
			this.rbNextAdvance.TabStop = true;
			this.rbNextAdvance.Text = "Utwórz kolejną fakturę zaliczkową do istniejącej faktury zaliczkowej:";
			this.rbNextAdvance.UseVisualStyleBackColor = true;
			this.rbNextAdvance.CheckedChanged += new System.EventHandler( this.rbNextAdvance_CheckedChanged );
			// 
			// rbFinalAdvance
			// 
			this.rbFinalAdvance.AutoSize = true;
			this.rbFinalAdvance.Location = new System.Drawing.Point( 12, 58 );
			this.rbFinalAdvance.Name = "rbFinalAdvance";
			this.rbFinalAdvance.Size = new System.Drawing.Size( 196, 17 );
			this.rbFinalAdvance.TabIndex = 2;
			this.rbFinalAdvance.TabStop = true;
			this.rbFinalAdvance.Text = "Utwórz fakturę zaliczkową końcową";
			this.rbFinalAdvance.UseVisualStyleBackColor = true;
			this.rbFinalAdvance.CheckedChanged += new System.EventHandler( this.rbFinalAdvance_CheckedChanged );
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnOK.Location = new System.Drawing.Point( 350, 303 );
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size( 75, 23 );
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point( 431, 303 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Anuluj";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
			| System.Windows.Forms.AnchorStyles.Left )
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add( this.dgInvoices );
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size( 486, 191 );
			this.toolStripContainer1.Location = new System.Drawing.Point( 20, 81 );
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size( 486, 216 );
			this.toolStripContainer1.TabIndex = 6;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add( this.gridToolbar );
			// 
			// dgInvoices
			// 
			this.dgInvoices.BackColor = System.Drawing.SystemColors.Window;
			this.dgInvoices.BlockDataReloading = false;
			this.dgInvoices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dgInvoices.ColumnsToHide = ( (System.Collections.Generic.List<string>)( resources.GetObject( "dgInvoices.ColumnsToHide" ) ) );
			this.dgInvoices.ConnectionString = null;
			this.dgInvoices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgInvoices.FiltersTable = "Filters";
			this.dgInvoices.GridSettingsTable = "GridSettings";
			this.dgInvoices.HiddenColumnsThreshold = 10;
			this.dgInvoices.IsBinded = false;
			this.dgInvoices.Location = new System.Drawing.Point( 0, 0 );
			this.dgInvoices.MultiSelect = false;
			this.dgInvoices.Name = "dgInvoices";
			this.dgInvoices.PagingMode = true;
			this.dgInvoices.PagingModeSwithingEnabled = true;
			this.dgInvoices.ResizeAllRows = true;
			session1.Key = "_DynamicGridCtrl";
			session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
			session1.UserID = -1;
			this.dgInvoices.Session = session1;
			this.dgInvoices.ShowCloseButton = false;
			this.dgInvoices.Size = new System.Drawing.Size( 486, 191 );
			this.dgInvoices.SortAscending = true;
			this.dgInvoices.SortedColumn = null;
			this.dgInvoices.SqlParameters = null;
			this.dgInvoices.SqlQuery = null;
			this.dgInvoices.TabIndex = 0;
			// 
			// gridToolbar
			// 
			this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
			this.gridToolbar.DynamicGrid = this.dgInvoices;
			this.gridToolbar.EditOnDblClick = true;
			this.gridToolbar.Location = new System.Drawing.Point( 3, 0 );
			this.gridToolbar.Name = "gridToolbar";
			this.gridToolbar.ShowBtnAddRow = false;
			this.gridToolbar.ShowBtnDeleteRow = false;
			this.gridToolbar.ShowBtnEditRow = false;
			this.gridToolbar.ShowBtnExportToExcel = true;
			this.gridToolbar.ShowBtnHistory = false;
			this.gridToolbar.ShowBtnOpen = false;
			this.gridToolbar.ShowBtnPrint = true;
			this.gridToolbar.Size = new System.Drawing.Size( 192, 25 );
			this.gridToolbar.TabIndex = 0;
			// 
			// frmNewAdvanceInvoice
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size( 518, 338 );
			this.Controls.Add( this.toolStripContainer1 );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.btnOK );
			this.Controls.Add( this.rbFinalAdvance );
			this.Controls.Add( this.rbNextAdvance );
			this.Controls.Add( this.rbNewAdvance );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNewAdvanceInvoice";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Kreator faktur zaliczkowych";
			this.Load += new System.EventHandler( this.frmNewAdvanceInvoice_Load );
			this.toolStripContainer1.ContentPanel.ResumeLayout( false );
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout( false );
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout( false );
			this.toolStripContainer1.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.RadioButton rbNewAdvance;
		private System.Windows.Forms.RadioButton rbNextAdvance;
		private System.Windows.Forms.RadioButton rbFinalAdvance;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgInvoices;
		private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
	}
}
