/*
 * Lists the current user's hidden warehouses and lets one be unhidden or deleted for good. On load
 * the grid is bound to a SQL file keyed by IDMagazynu, with the user ID as parameter, and the
 * toolbar gets a hint box for the Nazwa column. Restoring needs exactly one selected row and one
 * confirmation. Deleting may first require the user to verify again and then asks twice. Both
 * actions reload the grid from its first page afterwards.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel;


using System.Data.SqlClient;

using System.Drawing;



using System.Windows.Forms;

using magazyn.DynamicGrid.UI.Controls;

using magazyn.Forms.Base;

using magazyn.Forms.Utils;

using magazyn.GridToolbar;

using magazyn.GridToolbar.UI;

using magazyn.Logika.DAO;

using magazyn.Properties;

using magazyn.DalnoZa.Utils;

using System.Diagnostics;



namespace magazyn.Forms.Warehouses

{
    public partial class frmHiddenWarehouses : SelvaRioForm

    {

        public frmHiddenWarehouses()

        {

            this.InitializeComponent();

            T.Translate(this);

        }



        private void btnRestore_Click(object sender, EventArgs e)

        {

            // An unbound grid has no rows to read IDs from, so the click does nothing.
            if (!this.dgcWarehouses.IsBinded)

            {

                return;

            }

            List<object> selectedRowsIDs = this.dgcWarehouses.GetSelectedRowsIDs();

            // Zero or several selected rows are ignored, and the single ID is cast straight to
            // int, so the key column must hold integers.
            if (selectedRowsIDs.Count != 1)

            {

                return;

            }

            int warehouseID = (int)selectedRowsIDs[0];

            try

            {

                if (MsgBox.ShowQuestion("Czy na pewno chcesz odkryć zaznaczony magazyn? Dokumenty z zaznaczonego magazynu będą spowrotem widoczne w aplikacji.", new object[0]) == DialogResult.Yes)

                {

                    SelvaRioDAO.Instance.RestoreWarehouse(warehouseID);

                    // The grid is reloaded only when the restore was confirmed and did not throw.
                    this.dgcWarehouses.ReloadData(ReloadDataType.LoadFirstPage);

                }

            }

            catch (Exception ex)

            {

                Trace.TraceError("Nie udało się odkryć magazynu [ID = " + warehouseID.ToString() + "] " + ex);

                MsgBox.ShowError(ex, "Nie udało się odkryć magazynu. @1", new object[]

                {

                    ex.Message

                });

            }

        }



        private void frmHiddenWarehouses_Load(object sender, EventArgs e)

        {

            // Visibility rules for this form's controls are applied before the grid is bound.
            WidocznoscKontrolek.UstawDlaObiektu(this);

            this.dgcWarehouses.BindFromFile("Magazyn.SelectHidden.sql", "IDMagazynu", new SqlParameter[]

            {

                new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika)

            });

            this.gridToolbar.ShowHintTextBox("Nazwa", 100);

        }



        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)

        {

            Dictionary<string, object> firstSelectedRow = this.dgcWarehouses.GetFirstSelectedRow();

            // The ID and name come from the first selected row, and the name only feeds the two
            // confirmation texts.
            int key = (int)firstSelectedRow["IDMagazynu"];

            string text = (string)firstSelectedRow["Nazwa"];

            frmVerifyUser frmVerifyUser = new frmVerifyUser(Ustawienia.IdUzytkownika);

            // Verification is skipped when NeedToVerify returns false, and otherwise any result
            // other than OK from the verify dialog cancels the delete.
            if (frmVerifyUser.NeedToVerify() && frmVerifyUser.ShowDialog() != DialogResult.OK)

            {

                return;

            }

            // Deletion needs a positive ID and two separate Yes answers, and the short-circuit
            // stops at the first No.
            if (key > 0 && MsgBox.ShowQuestion("Czy na pewno usunąć magazyn @1? UWAGA: Zostaną usunięte wszystkie informacje o dokumentach i towarach związanych z tym magazynem.", new object[]

            {

                text

            }) == DialogResult.Yes && MsgBox.ShowQuestion("Tej operacji nie będzie można cofnąć. Dane zostaną usunięte nieodwracalnie. Czy na pewno chcesz usunąć magazyn @1?", new object[]

            {

                text

            }) == DialogResult.Yes)

            {

                this.Cursor = Cursors.WaitCursor;

                try

                {

                    SelvaRioDAO.Instance.DeleteWarehouse(key);

                }

                catch (Exception ex)

                {

                    // Failures are traced with the warehouse ID and shown to the user, and the
                    // finally block resets the cursor either way.
                    this.Cursor = Cursors.Default;

                    Trace.TraceError("Nie udało się usunąć magazynu [ID = " + key.ToString() + "] " + ex);

                    MsgBox.ShowError(ex, "Nie udało się usunąć magazynu. @1", new object[]

                    {

                        ex.Message

                    });

                }

                finally

                {

                    this.Cursor = Cursors.Default;

                }

            }

            // Reached on every path past verification, including a declined confirmation or a
            // failed delete.
            this.dgcWarehouses.ReloadData(ReloadDataType.LoadFirstPage);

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

            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmHiddenWarehouses));

            Session session = new Session();

            this.tableLayoutPanel1 = new TableLayoutPanel();

            this.panel1 = new Panel();

            this.btnClose = new Button();

            this.gridToolbar = new GridToolbarCtrl();

            this.dgcWarehouses = new DynamicGridCtrl();

            this.btnRestore = new ToolStripButton();

            this.tableLayoutPanel1.SuspendLayout();

            this.panel1.SuspendLayout();

            this.gridToolbar.SuspendLayout();

            base.SuspendLayout();

            this.tableLayoutPanel1.ColumnCount = 1;

            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));

            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);

            this.tableLayoutPanel1.Controls.Add(this.gridToolbar, 0, 0);

            this.tableLayoutPanel1.Controls.Add(this.dgcWarehouses, 0, 1);

            this.tableLayoutPanel1.Dock = DockStyle.Fill;

            this.tableLayoutPanel1.Location = new Point(0, 0);

            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            this.tableLayoutPanel1.RowCount = 3;

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));

            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 33f));

            this.tableLayoutPanel1.Size = new Size(473, 273);

            this.tableLayoutPanel1.TabIndex = 0;

            this.panel1.Controls.Add(this.btnClose);

            this.panel1.Dock = DockStyle.Fill;

            this.panel1.Location = new Point(3, 243);

            this.panel1.Name = "panel1";

            this.panel1.Size = new Size(467, 27);

            this.panel1.TabIndex = 0;

            this.btnClose.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);

            this.btnClose.DialogResult = DialogResult.Cancel;

            this.btnClose.Location = new Point(383, 3);

            this.btnClose.Name = "btnClose";

            this.btnClose.Size = new Size(75, 23);

            this.btnClose.TabIndex = 0;

            this.btnClose.Text = "Zamknij";

            this.btnClose.UseVisualStyleBackColor = true;

            this.gridToolbar.DynamicGrid = this.dgcWarehouses;

            this.gridToolbar.EditOnDblClick = true;

            this.gridToolbar.Items.AddRange(new ToolStripItem[]

            {

                this.btnRestore

            });

            this.gridToolbar.Location = new Point(0, 0);

            this.gridToolbar.Name = "gridToolbar";

            this.gridToolbar.ShowBtnAddRow = false;

            this.gridToolbar.ShowBtnDeleteRow = true;

            this.gridToolbar.ShowBtnEditRow = false;

            this.gridToolbar.ShowBtnExportToExcel = true;

            this.gridToolbar.ShowBtnHistory = false;

            this.gridToolbar.ShowBtnOpen = false;

            this.gridToolbar.ShowBtnPrint = true;

            this.gridToolbar.Size = new Size(473, 25);

            this.gridToolbar.TabIndex = 1;

            this.gridToolbar.Text = "gridToolbarCtrl1";

            this.gridToolbar.BtnDeleteRowClicked += new EventHandler<GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);

            this.dgcWarehouses.BackColor = SystemColors.Window;

            this.dgcWarehouses.BlockDataReloading = false;

            this.dgcWarehouses.BorderStyle = BorderStyle.FixedSingle;

            this.dgcWarehouses.ColumnsToHide = (List<string>)resources.GetObject("dgcWarehouses.ColumnsToHide");

            this.dgcWarehouses.ConnectionString = null;

            this.dgcWarehouses.Dock = DockStyle.Fill;

            this.dgcWarehouses.FiltersTable = "Filters";

            this.dgcWarehouses.GridSettingsTable = "GridSettings";

            this.dgcWarehouses.HiddenColumnsThreshold = 10;

            this.dgcWarehouses.IsBinded = false;

            this.dgcWarehouses.IsWarehouseIndependent = true;

            this.dgcWarehouses.Location = new Point(3, 29);

            this.dgcWarehouses.MultiSelect = false;

            this.dgcWarehouses.Name = "dgcWarehouses";

            this.dgcWarehouses.PagingMode = true;

            this.dgcWarehouses.PagingModeSwithingEnabled = true;

            this.dgcWarehouses.ResizeAllRows = true;

            session.Key = "__DynamicGridCtrl";

            session.KeyMode = SessionKeyModes.Strong;

            session.UserID = -1;

            this.dgcWarehouses.Session = session;

            this.dgcWarehouses.ShowCloseButton = false;

            this.dgcWarehouses.Size = new Size(467, 208);

            this.dgcWarehouses.SortAscending = true;

            this.dgcWarehouses.SortedColumn = null;

            this.dgcWarehouses.SqlParameters = null;

            this.dgcWarehouses.SqlQuery = null;

            this.dgcWarehouses.TabIndex = 2;

            this.btnRestore.Image = Resources.hide;

            this.btnRestore.ImageTransparentColor = Color.Magenta;

            this.btnRestore.Name = "btnRestore";

            this.btnRestore.Size = new Size(62, 22);

            this.btnRestore.Text = "Odkryj";

            this.btnRestore.Click += new EventHandler(this.btnRestore_Click);

            base.AutoScaleDimensions = new SizeF(6f, 13f);

            base.AutoScaleMode = AutoScaleMode.Font;

            base.CancelButton = this.btnClose;

            base.ClientSize = new Size(473, 273);

            base.Controls.Add(this.tableLayoutPanel1);

            base.Icon = (Icon)resources.GetObject("$this.Icon");

            base.Name = "frmHiddenWarehouses";

            base.StartPosition = FormStartPosition.CenterScreen;

            this.Text = "Magazyny ukryte";

            base.Load += new EventHandler(this.frmHiddenWarehouses_Load);

            this.tableLayoutPanel1.ResumeLayout(false);

            this.tableLayoutPanel1.PerformLayout();

            this.panel1.ResumeLayout(false);

            this.gridToolbar.ResumeLayout(false);

            this.gridToolbar.PerformLayout();

            base.ResumeLayout(false);

        }



        private IContainer components;



        private TableLayoutPanel tableLayoutPanel1;



        private Panel panel1;



        private Button btnClose;



        private GridToolbarCtrl gridToolbar;



        private DynamicGridCtrl dgcWarehouses;



        private ToolStripButton btnRestore;

    }

}
