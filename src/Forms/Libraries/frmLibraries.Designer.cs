using magazyn.DalnoZa.Utils;
using System.Collections.Generic;
using magazyn.GridToolbar;
using magazyn.DynamicGrid.UI.Controls;
using Session = magazyn.DalnoZa.Utils.Session;

namespace magazyn.Forms.Libraries
{
	partial class frmLibraries
	{
		/// <summary>
		/// Wymagana zmienna projektanta.
		/// </summary>
		private System.ComponentModel.IContainer	components = null;

		/// <summary>
		/// Wyczyść wszystkie używane zasoby.
		/// </summary>
		/// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Kod generowany przez Projektanta składników

		/// <summary>
		/// Wymagana metoda obsługi projektanta — nie należy modyfikować
		/// jej zawartość w edytorze kodu.
		/// </summary>
		private void							InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLibraries));
			Session session1 = new Session();
			this.mnuLibraries = new GridToolbar.GridToolbarCtrl();
			this.dgcLibraries = new DynamicGrid.UI.Controls.DynamicGridCtrl();
			this.btnCopy = new System.Windows.Forms.ToolStripDropDownButton();
			this.btnCreateCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.btnCopyFromOtherWarehouse = new System.Windows.Forms.ToolStripMenuItem();
			this.btnImport = new System.Windows.Forms.ToolStripButton();
			this.mnuLinks = new System.Windows.Forms.ToolStripButton();
			this.btnArchive = new System.Windows.Forms.ToolStripButton();
			this.btnMoveToArchive = new System.Windows.Forms.ToolStripButton();
			this.mnuLibraries.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnuLibraries
			// 
			this.mnuLibraries.BtnAddRowName = "&Dodaj";
			this.mnuLibraries.BtnDeleteRowRowName = "&Usuń";
			this.mnuLibraries.BtnEditRowName = "&Edytuj";
			this.mnuLibraries.BtnExportToExcelName = "Eksport do E&xcela";
			this.mnuLibraries.BtnHistoryName = "&Historia";
			this.mnuLibraries.BtnOpenName = "&Otwórz";
			this.mnuLibraries.BtnPrintName = "D&rukuj";
			this.mnuLibraries.ClipboardSupport = false;
			this.mnuLibraries.DeleteRowDelegateMethod = null;
			this.mnuLibraries.DynamicGrid = this.dgcLibraries;
			this.mnuLibraries.EditOnDblClick = true;
			this.mnuLibraries.IsPermissionsDesignMode = false;
			this.mnuLibraries.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCopy,
            this.btnImport,
            this.mnuLinks,
            this.btnArchive,
            this.btnMoveToArchive});
			this.mnuLibraries.Location = new System.Drawing.Point(0, 0);
			this.mnuLibraries.Name = "mnuLibraries";
			this.mnuLibraries.ShowBtnAddRow = true;
			this.mnuLibraries.ShowBtnDeleteRow = true;
			this.mnuLibraries.ShowBtnDropDownPrint = false;
			this.mnuLibraries.ShowBtnEditRow = true;
			this.mnuLibraries.ShowBtnExportToExcel = true;
			this.mnuLibraries.ShowBtnHistory = false;
			this.mnuLibraries.ShowBtnOpen = false;
			this.mnuLibraries.ShowBtnPrint = true;
			this.mnuLibraries.Size = new System.Drawing.Size(592, 25);
			this.mnuLibraries.TabIndex = 3;
			this.mnuLibraries.Text = "gridToolbarCtrl1";
			this.mnuLibraries.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuLibraries_BtnDeleteRowClicked);
			this.mnuLibraries.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuLibraries_BtnEditRowClicked);
			this.mnuLibraries.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuLibraries_BtnAddRowClicked);
			// 
			// dgcLibraries
			// 
			this.dgcLibraries.AllowDescriptionRows = false;
			this.dgcLibraries.AllowUpDownItemsOrdering = false;
			this.dgcLibraries.AutoLinkItemAndAccountColumns = true;
			this.dgcLibraries.BackColor = System.Drawing.SystemColors.Window;
			this.dgcLibraries.BlockDataReloading = false;
			this.dgcLibraries.BlockRowManipulation = false;
			this.dgcLibraries.BlockSaveSettings = false;
			this.dgcLibraries.BoldColumn = null;
			this.dgcLibraries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dgcLibraries.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcLibraries.ColumnsToHide")));
			this.dgcLibraries.ConnectionString = null;
			this.dgcLibraries.DescRowNrColumn = null;
			this.dgcLibraries.DescRowsNullColumn = null;
			this.dgcLibraries.DescRowTextColumn = null;
			this.dgcLibraries.DescRowTextMaxLength = 100;
			this.dgcLibraries.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgcLibraries.FiltersTable = "Filters";
			this.dgcLibraries.GridSettingsTable = "GridSettings";
			this.dgcLibraries.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcLibraries.HeavyColumns")));
			this.dgcLibraries.HiddenColumnsThreshold = 10;
			this.dgcLibraries.IsBinded = false;
			this.dgcLibraries.IsWarehouseIndependent = false;
			this.dgcLibraries.LinkAccountIDColumn = "IDKontrahenta";
			this.dgcLibraries.LinkAccountNameColumn = "Kontrahent";
			this.dgcLibraries.LinkItemIdColumn = "IDTowaru";
			this.dgcLibraries.LinkItemNameColumn = "Nazwa";
			this.dgcLibraries.Location = new System.Drawing.Point(0, 25);
			this.dgcLibraries.MultiSelect = true;
			this.dgcLibraries.Name = "dgcLibraries";
			this.dgcLibraries.NoLock = false;
			this.dgcLibraries.NoRowsLabel = "Brak pasujących wierszy";
			this.dgcLibraries.NoSelectionAtFirstLoad = false;
			this.dgcLibraries.PagingMode = true;
			this.dgcLibraries.PagingModeSwithingEnabled = true;
			this.dgcLibraries.ResizeAllRows = true;
			session1.Key = "__DynamicGridCtrl";
			session1.KeyMode = SessionKeyModes.Strong;
			session1.UserID = -1;
			this.dgcLibraries.Session = session1;
			this.dgcLibraries.SettingsLoaded = false;
			this.dgcLibraries.ShowCloseButton = false;
			this.dgcLibraries.Size = new System.Drawing.Size(592, 348);
			this.dgcLibraries.SortAscending = true;
			this.dgcLibraries.SortedColumn = null;
			this.dgcLibraries.SqlParameters = null;
			this.dgcLibraries.SqlQuery = null;
			this.dgcLibraries.TabIndex = 4;
			this.dgcLibraries.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.dgcLibraries_CellMouseDoubleClick);
			// 
			// btnCopy
			// 
			this.btnCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCreateCopy,
            this.btnCopyFromOtherWarehouse});
			this.btnCopy.Image = global::magazyn.Properties.Resources.Copy;
			this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(70, 22);
			this.btnCopy.Text = "Kopiuj";
			// 
			// btnCreateCopy
			// 
			this.btnCreateCopy.Name = "btnCreateCopy";
			this.btnCreateCopy.Size = new System.Drawing.Size(214, 22);
			this.btnCreateCopy.Text = "Kopiuj bibliotekę";
			this.btnCreateCopy.Click += new System.EventHandler(this.btnCreateCopy_Click);
			// 
			// btnCopyFromOtherWarehouse
			// 
			this.btnCopyFromOtherWarehouse.Name = "btnCopyFromOtherWarehouse";
			this.btnCopyFromOtherWarehouse.Size = new System.Drawing.Size(214, 22);
			this.btnCopyFromOtherWarehouse.Text = "Kopiuj z innego magazynu";
			this.btnCopyFromOtherWarehouse.Click += new System.EventHandler(this.btnCopyFromOtherWarehouse_Click);
			// 
			// btnImport
			// 
			this.btnImport.Image = global::magazyn.Properties.Resources.ExcelImport;
			this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(63, 22);
			this.btnImport.Text = "Import";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// mnuLinks
			// 
			this.mnuLinks.Image = global::magazyn.Properties.Resources.link;
			this.mnuLinks.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mnuLinks.Name = "mnuLinks";
			this.mnuLinks.Size = new System.Drawing.Size(86, 22);
			this.mnuLinks.Text = "&Powiązania";
			this.mnuLinks.Click += new System.EventHandler(this.mnuLinks_Click);
			// 
			// btnArchive
			// 
			this.btnArchive.CheckOnClick = true;
			this.btnArchive.Image = global::magazyn.Properties.Resources.hide;
			this.btnArchive.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnArchive.Name = "btnArchive";
			this.btnArchive.Size = new System.Drawing.Size(114, 22);
			this.btnArchive.Text = "Pokaż archiwum";
			this.btnArchive.Click += new System.EventHandler(this.btnArchive_Click);
			// 
			// btnMoveToArchive
			// 
			this.btnMoveToArchive.Image = global::magazyn.Properties.Resources.hide;
			this.btnMoveToArchive.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMoveToArchive.Name = "btnMoveToArchive";
			this.btnMoveToArchive.Size = new System.Drawing.Size(82, 22);
			this.btnMoveToArchive.Text = "Archiwizuj";
			this.btnMoveToArchive.Click += new System.EventHandler(this.btnMoveToArchive_Click);
			// 
			// frmLibraries
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(592, 373);
			this.Controls.Add(this.dgcLibraries);
			this.Controls.Add(this.mnuLibraries);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmLibraries";
			this.Text = "Biblioteki towarów";
			this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmLibraries_RefreshView);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmLibraries_FormClosed);
			this.Load += new System.EventHandler(this.frmLibraries_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmLibraries_KeyPress);
			this.mnuLibraries.ResumeLayout(false);
			this.mnuLibraries.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ToolStripButton mnuLinks;
		private GridToolbarCtrl mnuLibraries;
		private DynamicGridCtrl dgcLibraries;
		private System.Windows.Forms.ToolStripDropDownButton btnCopy;
		private System.Windows.Forms.ToolStripMenuItem btnCreateCopy;
		private System.Windows.Forms.ToolStripMenuItem btnCopyFromOtherWarehouse;
		private System.Windows.Forms.ToolStripButton btnImport;
		private System.Windows.Forms.ToolStripButton btnArchive;
		private System.Windows.Forms.ToolStripButton btnMoveToArchive;
	}
}
