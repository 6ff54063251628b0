namespace magazyn.Forms.Discounts
{
    partial class frmDiscountThresholds
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmDiscountThresholds ) );
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgThresholds = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanel1.Controls.Add( this.gridToolbar, 0, 0 );
            this.tableLayoutPanel1.Controls.Add( this.dgThresholds, 0, 1 );
            this.tableLayoutPanel1.Controls.Add( this.pnlButtons, 0, 2 );
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point( 0, 0 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.tableLayoutPanel1.Size = new System.Drawing.Size( 538, 360 );
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // gridToolbar
            // 
            this.gridToolbar.DynamicGrid = this.dgThresholds;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.Location = new System.Drawing.Point( 0, 0 );
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size( 538, 25 );
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.Text = "gridToolbarCtrl1";
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>( this.gridToolbar_BtnEditRowClicked );
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>( this.gridToolbar_BtnDeleteRowClicked );
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>( this.gridToolbar_BtnAddRowClicked );
            // 
            // dgThresholds
            // 
            this.dgThresholds.BackColor = System.Drawing.SystemColors.Window;
            this.dgThresholds.BlockDataReloading = false;
            this.dgThresholds.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgThresholds.ColumnsToHide = ( ( System.Collections.Generic.List<string> )( resources.GetObject( "dgThresholds.ColumnsToHide" ) ) );
            this.dgThresholds.ConnectionString = null;
            this.dgThresholds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgThresholds.FiltersTable = "Filters";
            this.dgThresholds.GridSettingsTable = "GridSettings";
            this.dgThresholds.HiddenColumnsThreshold = 10;
            this.dgThresholds.IsBinded = false;
            this.dgThresholds.Location = new System.Drawing.Point( 3, 28 );
            this.dgThresholds.MultiSelect = true;
            this.dgThresholds.Name = "dgThresholds";
            this.dgThresholds.PagingMode = true;
            this.dgThresholds.PagingModeSwithingEnabled = true;
            this.dgThresholds.ResizeAllRows = true;
            this.dgThresholds.ShowCloseButton = false;
            this.dgThresholds.Size = new System.Drawing.Size( 532, 293 );
            this.dgThresholds.SortAscending = true;
            this.dgThresholds.SortedColumn = null;
            this.dgThresholds.SqlParameters = null;
            this.dgThresholds.SqlQuery = null;
            this.dgThresholds.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add( this.btnClose );
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point( 3, 327 );
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size( 532, 30 );
            this.pnlButtons.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point( 448, 4 );
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size( 75, 23 );
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Zamknij";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmDiscountThresholds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size( 538, 360 );
            this.Controls.Add( this.tableLayoutPanel1 );
            this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "frmDiscountThresholds";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Progowe wartości rabatu";
            this.Load += new System.EventHandler( this.frmDiscountThresholds_Load );
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.frmDiscountThresholds_FormClosed );
            this.ResizeEnd += new System.EventHandler( this.frmDiscountThresholds_ResizeEnd );
            this.tableLayoutPanel1.ResumeLayout( false );
            this.tableLayoutPanel1.PerformLayout();
            this.pnlButtons.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgThresholds;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
    }
}
