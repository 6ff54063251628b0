/*
 * Grid of weighing machines with add, edit and delete driven by the toolbar. The grid loads from a
 * SQL file keyed by IDWeighingMachine. Add and edit open frmWeighingMachineEdit as a modal dialog,
 * where -1 stands for a new record. Delete calls the DAO once for each selected ID and then
 * reloads the grid.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel;


using System.Data.SqlClient;

using System.Drawing;



using System.Windows.Forms;

using magazyn.DynamicGrid.UI.Controls;

using magazyn.Forms.Base;

using magazyn.GridToolbar;

using magazyn.GridToolbar.UI;

using magazyn.Logika.DAO;

using magazyn.DalnoZa.Utils;



namespace magazyn.Forms.Weighing

{
    public partial class frmWeighingMachines : SelvaRioForm

    {

        public frmWeighingMachines()

        {

            this.InitializeComponent();

            T.Translate(this);

        }



        private void frmWeighingMachines_Load(object sender, EventArgs e)

        {

            this.dgElements.BindFromFile("WeighingMachines.Select.sql", "IDWeighingMachine", new SqlParameter[0]);

        }



        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)

        {

            frmWeighingMachineEdit frmWeighingMachineEdit = new frmWeighingMachineEdit(-1);

            if (frmWeighingMachineEdit.ShowDialog(this) == DialogResult.OK)

            {

                // After a successful add, the new record's Id is selected so it is shown in the
                // grid.
                this.dgElements.SelectRowWithID(frmWeighingMachineEdit.Id);

            }

        }



        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)

        {

            List<int> ids = this.dgElements.GetSelectedRowsIDsInt();
            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?", new object[0]) == DialogResult.Yes)

            {

                try

                {

                    // Deletion stops at the first ID that throws: earlier IDs stay deleted, later
                    // ones are not tried, and the grid is reloaded either way.
                    foreach (int num in ids)

                    {

                        WeighingMachineDAO.Instance.Delete(num);

                    }

                }

                catch (Exception ex)

                {

                    MsgBox.ShowError(ex, "Błąd: @1", new object[]

                    {

                        ex.Message

                    });

                }

                this.dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);

            }

        }



        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)

        {

            int selectedRowID = this.dgElements.GetSelectedRowID();

            // -1 means no row is selected, so nothing opens.
            if (selectedRowID != -1)

            {

                if (new frmWeighingMachineEdit(selectedRowID).ShowDialog(this) == DialogResult.OK)

                {

                    // Only an OK result reloads, keeping the current page and selection so the
                    // edited row stays in view.
                    this.dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);

                }

            }

        }



        protected override void Dispose(bool disposing)

        {

            if (disposing && this.components != null)

            {

                this.components.Dispose();

            }

            base.Dispose(disposing);

        }



        private void InitializeComponent()

        {

            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmWeighingMachines));

            Session session = new Session();

            this.toolStripContainer1 = new ToolStripContainer();

            this.dgElements = new DynamicGridCtrl();

            this.gridToolbar = new GridToolbarCtrl();

            this.toolStripContainer1.ContentPanel.SuspendLayout();

            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();

            this.toolStripContainer1.SuspendLayout();

            base.SuspendLayout();

            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);

            this.toolStripContainer1.ContentPanel.Size = new Size(726, 359);

            this.toolStripContainer1.Dock = DockStyle.Fill;

            this.toolStripContainer1.Location = new Point(0, 0);

            this.toolStripContainer1.Name = "toolStripContainer1";

            this.toolStripContainer1.Size = new Size(726, 384);

            this.toolStripContainer1.TabIndex = 0;

            this.toolStripContainer1.Text = "toolStripContainer1";

            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);

            this.dgElements.AllowDescriptionRows = false;

            this.dgElements.AllowUpDownItemsOrdering = false;

            this.dgElements.AutoLinkItemAndAccountColumns = true;

            this.dgElements.BackColor = SystemColors.Window;

            this.dgElements.BlockDataReloading = false;

            this.dgElements.BlockRowManipulation = false;

            this.dgElements.BorderStyle = BorderStyle.FixedSingle;

            this.dgElements.ColumnsToHide = (List<string>)resources.GetObject("dgElements.ColumnsToHide");

            this.dgElements.ConnectionString = null;

            this.dgElements.DescRowNrColumn = null;

            this.dgElements.DescRowsNullColumn = null;

            this.dgElements.DescRowTextColumn = null;

            this.dgElements.DescRowTextMaxLength = 100;

            this.dgElements.Dock = DockStyle.Fill;

            this.dgElements.FiltersTable = "Filters";

            this.dgElements.GridSettingsTable = "GridSettings";

            this.dgElements.HiddenColumnsThreshold = 10;

            this.dgElements.IsBinded = false;

            this.dgElements.IsWarehouseIndependent = false;

            this.dgElements.LinkAccountIDColumn = "IDKontrahenta";

            this.dgElements.LinkAccountNameColumn = "Kontrahent";

            this.dgElements.LinkItemIdColumn = "IDTowaru";

            this.dgElements.LinkItemNameColumn = "Nazwa";

            this.dgElements.Location = new Point(0, 0);

            this.dgElements.MultiSelect = false;

            this.dgElements.Name = "dgElements";

            this.dgElements.NoSelectionAtFirstLoad = false;

            this.dgElements.PagingMode = true;

            this.dgElements.PagingModeSwithingEnabled = true;

            this.dgElements.ResizeAllRows = true;

            session.Key = "__DynamicGridCtrl";

            session.KeyMode = SessionKeyModes.Strong;

            session.UserID = -1;

            this.dgElements.Session = session;

            this.dgElements.SettingsLoaded = false;

            this.dgElements.ShowCloseButton = false;

            this.dgElements.Size = new Size(726, 359);

            this.dgElements.SortAscending = true;

            this.dgElements.SortedColumn = null;

            this.dgElements.SqlParameters = null;

            this.dgElements.SqlQuery = null;

            this.dgElements.TabIndex = 0;

            this.gridToolbar.Dock = DockStyle.None;

            this.gridToolbar.DynamicGrid = this.dgElements;

            this.gridToolbar.EditOnDblClick = true;

            this.gridToolbar.Location = new Point(3, 0);

            this.gridToolbar.Name = "gridToolbar";

            this.gridToolbar.ShowBtnAddRow = true;

            this.gridToolbar.ShowBtnDeleteRow = true;

            this.gridToolbar.ShowBtnEditRow = true;

            this.gridToolbar.ShowBtnExportToExcel = true;

            this.gridToolbar.ShowBtnHistory = false;

            this.gridToolbar.ShowBtnOpen = false;

            this.gridToolbar.ShowBtnPrint = true;

            this.gridToolbar.Size = new Size(365, 25);

            this.gridToolbar.TabIndex = 0;

            this.gridToolbar.BtnEditRowClicked += new EventHandler<GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);

            this.gridToolbar.BtnDeleteRowClicked += new EventHandler<GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);

            this.gridToolbar.BtnAddRowClicked += new EventHandler<GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);

            base.AutoScaleDimensions = new SizeF(6f, 13f);

            base.AutoScaleMode = AutoScaleMode.Font;

            base.ClientSize = new Size(726, 384);

            base.Controls.Add(this.toolStripContainer1);

            base.Icon = (Icon)resources.GetObject("$this.Icon");

            base.Name = "frmWeighingMachines";

            this.Text = "Urządzenia wagowe";

            base.Load += new EventHandler(this.frmWeighingMachines_Load);

            this.toolStripContainer1.ContentPanel.ResumeLayout(false);

            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);

            this.toolStripContainer1.TopToolStripPanel.PerformLayout();

            this.toolStripContainer1.ResumeLayout(false);

            this.toolStripContainer1.PerformLayout();

            base.ResumeLayout(false);

        }



        private IContainer components;



        private ToolStripContainer toolStripContainer1;



        private DynamicGridCtrl dgElements;



        private GridToolbarCtrl gridToolbar;

    }

}
