using magazyn.GridToolbar;
using magazyn.DynamicGrid.UI.Controls;

namespace Galbera.Forms
{
    partial class frmGalberaReportZaladunki
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GridToolbarCtrl gridToolbar;
        private DynamicGridCtrl dgvReport;
        
        System.Windows.Forms.ToolStripContainer toolStripContainer1;

        private System.Windows.Forms.ToolStripButton btnBreakIntoPieces;
        private magazyn.Controls.TreeDateSelectors.ucDrzewoDat treDates;
        private System.Windows.Forms.TextBox txtHandlowiecSkrot;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblKierowca;
        private System.Windows.Forms.TextBox txtKierowca;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNazwaTowaru;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtOdbiorca;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtNrZam;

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
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGalberaReportZaladunki));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.gridToolbar = new GridToolbarCtrl();
            this.dgvReport = new DynamicGridCtrl();
            this.btnBreakIntoPieces = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.treDates = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            this.txtHandlowiecSkrot = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblKierowca = new System.Windows.Forms.Label();
            this.txtKierowca = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNazwaTowaru = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtOdbiorca = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNrZam = new System.Windows.Forms.TextBox();
            this.gridToolbar.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridToolbar
            // 
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgvReport;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnBreakIntoPieces});
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(481, 25);
            this.gridToolbar.TabIndex = 0;
            // 
            // dgvReport
            // 
            this.dgvReport.AllowDescriptionRows = false;
            this.dgvReport.AllowUpDownItemsOrdering = false;
            this.dgvReport.BackColor = System.Drawing.SystemColors.Window;
            this.dgvReport.BlockDataReloading = false;
            this.dgvReport.BlockRowManipulation = false;
            this.dgvReport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgvReport.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvReport.ColumnsToHide")));
            this.dgvReport.ConnectionString = null;
            this.dgvReport.DescRowNrColumn = null;
            this.dgvReport.DescRowsNullColumn = null;
            this.dgvReport.DescRowTextColumn = null;
            this.dgvReport.DescRowTextMaxLength = 100;
            this.dgvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvReport.FiltersTable = "Filters";
            this.dgvReport.GridSettingsTable = "GridSettings";
            this.dgvReport.HiddenColumnsThreshold = 10;
            this.dgvReport.IsBinded = false;
            this.dgvReport.IsWarehouseIndependent = false;
            this.dgvReport.Location = new System.Drawing.Point(0, 0);
            this.dgvReport.MultiSelect = false;
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.PagingMode = true;
            this.dgvReport.PagingModeSwithingEnabled = true;
            this.dgvReport.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgvReport.Session = session1;
            this.dgvReport.ShowCloseButton = false;
            this.dgvReport.Size = new System.Drawing.Size(706, 314);
            this.dgvReport.SortAscending = true;
            this.dgvReport.SortedColumn = null;
            this.dgvReport.SqlParameters = null;
            this.dgvReport.SqlQuery = null;
            this.dgvReport.TabIndex = 0;
            this.dgvReport.DGCEditCellValidating += new System.EventHandler<DynamicGridCtrlEditCellEventArgs>(this.dgvReport_DGCEditCellValidating);
            this.dgvReport.DGCEditCellValueChanged += new System.EventHandler<DynamicGridCtrlEditCellEventArgs>(this.dgvReport_DGCEditCellValueChanged);
            // 
            // btnBreakIntoPieces
            // 
            this.btnBreakIntoPieces.Image = global::magazyn.Properties.Resources.arrow_out;
            this.btnBreakIntoPieces.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBreakIntoPieces.Name = "btnBreakIntoPieces";
            this.btnBreakIntoPieces.Size = new System.Drawing.Size(108, 22);
            this.btnBreakIntoPieces.Text = "Rozbij na sztuki";
            this.btnBreakIntoPieces.Click += new System.EventHandler(this.btnBreakIntoPieces_Click);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgvReport);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(706, 314);
            this.toolStripContainer1.Location = new System.Drawing.Point(199, 60);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(706, 339);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // treDates
            // 
            this.treDates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treDates.CenturyNodeVisible = true;
            this.treDates.DataDo = new System.DateTime(2019, 11, 30, 23, 59, 59, 991);
            this.treDates.DataOd = new System.DateTime(2019, 11, 1, 0, 0, 0, 1);
            this.treDates.Location = new System.Drawing.Point(2, 60);
            this.treDates.Name = "treDates";
            this.treDates.Size = new System.Drawing.Size(191, 339);
            this.treDates.TabIndex = 3;
            this.treDates.WybranoDaty += new System.EventHandler(this.treDates_WybranoDaty);
            // 
            // txtHandlowiecSkrot
            // 
            this.txtHandlowiecSkrot.Location = new System.Drawing.Point(128, 9);
            this.txtHandlowiecSkrot.Name = "txtHandlowiecSkrot";
            this.txtHandlowiecSkrot.Size = new System.Drawing.Size(164, 20);
            this.txtHandlowiecSkrot.TabIndex = 4;
            this.txtHandlowiecSkrot.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "Handlowiec skrót";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKierowca
            // 
            this.lblKierowca.Location = new System.Drawing.Point(12, 34);
            this.lblKierowca.Name = "lblKierowca";
            this.lblKierowca.Size = new System.Drawing.Size(110, 20);
            this.lblKierowca.TabIndex = 7;
            this.lblKierowca.Text = "Kierowca";
            this.lblKierowca.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtKierowca
            // 
            this.txtKierowca.Location = new System.Drawing.Point(128, 34);
            this.txtKierowca.Name = "txtKierowca";
            this.txtKierowca.Size = new System.Drawing.Size(164, 20);
            this.txtKierowca.TabIndex = 6;
            this.txtKierowca.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(305, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 20);
            this.label3.TabIndex = 11;
            this.label3.Text = "Nazwa towaru";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNazwaTowaru
            // 
            this.txtNazwaTowaru.Location = new System.Drawing.Point(421, 34);
            this.txtNazwaTowaru.Name = "txtNazwaTowaru";
            this.txtNazwaTowaru.Size = new System.Drawing.Size(164, 20);
            this.txtNazwaTowaru.TabIndex = 10;
            this.txtNazwaTowaru.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(305, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 20);
            this.label4.TabIndex = 9;
            this.label4.Text = "Odbiorca";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOdbiorca
            // 
            this.txtOdbiorca.Location = new System.Drawing.Point(421, 9);
            this.txtOdbiorca.Name = "txtOdbiorca";
            this.txtOdbiorca.Size = new System.Drawing.Size(164, 20);
            this.txtOdbiorca.TabIndex = 8;
            this.txtOdbiorca.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(598, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 20);
            this.label5.TabIndex = 13;
            this.label5.Text = "Nr zam.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNrZam
            // 
            this.txtNrZam.Location = new System.Drawing.Point(714, 9);
            this.txtNrZam.Name = "txtNrZam";
            this.txtNrZam.Size = new System.Drawing.Size(164, 20);
            this.txtNrZam.TabIndex = 12;
            this.txtNrZam.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // frmGalberaReportZaladunki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(907, 401);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtNrZam);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNazwaTowaru);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtOdbiorca);
            this.Controls.Add(this.lblKierowca);
            this.Controls.Add(this.txtKierowca);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtHandlowiecSkrot);
            this.Controls.Add(this.treDates);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmGalberaReportZaladunki";
            this.ReportName = "Raport załadunków";
            this.Text = "Raport załadunków";
            this.Load += new System.EventHandler(this.frmOrdersElementsEdit_Load);
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmGalberaReportZaladunki_RefreshView);
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
