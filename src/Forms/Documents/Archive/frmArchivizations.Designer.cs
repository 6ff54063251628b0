namespace magazyn.Forms.Documents.Archive
{
    partial class frmArchivizations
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmArchivizations ) );
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgArchivizations = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add( this.dgArchivizations );
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size( 589 , 300 );
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point( 0 , 0 );
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size( 589 , 325 );
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add( this.gridToolbar );
            // 
            // dgArchivizations
            // 
            this.dgArchivizations.AllowDescriptionRows = false;
            this.dgArchivizations.AllowUpDownItemsOrdering = false;
            this.dgArchivizations.AutoLinkItemAndAccountColumns = true;
            this.dgArchivizations.BackColor = System.Drawing.SystemColors.Window;
            this.dgArchivizations.BlockDataReloading = false;
            this.dgArchivizations.BlockRowManipulation = false;
            this.dgArchivizations.BlockSaveSettings = false;
            this.dgArchivizations.BoldColumn = null;
            this.dgArchivizations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgArchivizations.ColumnsToHide = ( (System.Collections.Generic.List<string>)( resources.GetObject( "dgArchivizations.ColumnsToHide" ) ) );
            this.dgArchivizations.ConnectionString = null;
            this.dgArchivizations.DescRowNrColumn = null;
            this.dgArchivizations.DescRowsNullColumn = null;
            this.dgArchivizations.DescRowTextColumn = null;
            this.dgArchivizations.DescRowTextMaxLength = 100;
            this.dgArchivizations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgArchivizations.FiltersTable = "Filters";
            this.dgArchivizations.GridSettingsTable = "GridSettings";
            this.dgArchivizations.HeavyColumns = ( (System.Collections.Generic.List<string>)( resources.GetObject( "dgArchivizations.HeavyColumns" ) ) );
            this.dgArchivizations.HiddenColumnsThreshold = 10;
            this.dgArchivizations.IsBinded = false;
            this.dgArchivizations.IsWarehouseIndependent = false;
            this.dgArchivizations.LinkAccountIDColumn = "IDKontrahenta";
            this.dgArchivizations.LinkAccountNameColumn = "Kontrahent";
            this.dgArchivizations.LinkItemIdColumn = "IDTowaru";
            this.dgArchivizations.LinkItemNameColumn = "Nazwa";
            this.dgArchivizations.Location = new System.Drawing.Point( 0 , 0 );
            this.dgArchivizations.MultiSelect = false;
            this.dgArchivizations.Name = "dgArchivizations";
            this.dgArchivizations.NoLock = false;
            this.dgArchivizations.NoRowsLabel = "Brak pasujących wierszy";
            this.dgArchivizations.NoSelectionAtFirstLoad = false;
            this.dgArchivizations.PagingMode = true;
            this.dgArchivizations.PagingModeSwithingEnabled = true;
            this.dgArchivizations.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgArchivizations.Session = session1;
            this.dgArchivizations.SettingsLoaded = false;
            this.dgArchivizations.ShowCloseButton = false;
            this.dgArchivizations.Size = new System.Drawing.Size( 589 , 300 );
            this.dgArchivizations.SortAscending = true;
            this.dgArchivizations.SortedColumn = null;
            this.dgArchivizations.SqlParameters = null;
            this.dgArchivizations.SqlQuery = null;
            this.dgArchivizations.TabIndex = 0;
            // 
            // gridToolbar
            // 
            this.gridToolbar.BtnAddRowName = "&Dodaj";
            this.gridToolbar.BtnDeleteRowRowName = "&Usuń";
            this.gridToolbar.BtnEditRowName = "&Edytuj";
            this.gridToolbar.BtnExportToExcelName = "Eksport do E&xcela";
            this.gridToolbar.BtnHistoryName = "&Historia";
            this.gridToolbar.BtnOpenName = "&Otwórz";
            this.gridToolbar.BtnPrintName = "D&rukuj";
            this.gridToolbar.ClipboardSupport = false;
            this.gridToolbar.DeleteRowDelegateMethod = null;
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgArchivizations;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.IsPermissionsDesignMode = false;
            this.gridToolbar.Location = new System.Drawing.Point( 3 , 0 );
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = false;
            this.gridToolbar.ShowBtnDeleteRow = false;
            this.gridToolbar.ShowBtnDropDownPrint = false;
            this.gridToolbar.ShowBtnEditRow = false;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size( 193 , 25 );
            this.gridToolbar.TabIndex = 0;
            // 
            // frmArchivizations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F , 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 589 , 325 );
            this.Controls.Add( this.toolStripContainer1 );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "frmArchivizations";
            this.Text = "Wykonane archiwizacje";
            this.Load += new System.EventHandler( this.frmArchivizations_Load );
            this.toolStripContainer1.ContentPanel.ResumeLayout( false );
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout( false );
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout( false );
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout( false );
        }

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgArchivizations;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
    }
}
