namespace magazyn
{
    partial class frmArticlesInLibraries
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArticlesInLibraries));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.dgcResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.tblMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.pnlTop, 0, 0);
            this.tblMain.Controls.Add(this.dgcResults, 0, 1);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 2;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.Size = new System.Drawing.Size(512, 323);
            this.tblMain.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Controls.Add(this.lormenexArticles);
            this.pnlTop.Controls.Add(this.lblSerial);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(3, 3);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(506, 29);
            this.pnlTop.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(299, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(181, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Lista bibliotek dla wybranego towaru:";
            // 
            // lormenexArticles
            // 
            this.lormenexArticles.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexArticles.DynamicGrid = null;
            this.lormenexArticles.FiltersTable = "Filters";
            this.lormenexArticles.GridSettingsTable = "GridSettings";
            this.lormenexArticles.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexArticles.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexArticles.IdColumn = "IDTowaru";
            this.lormenexArticles.Location = new System.Drawing.Point(93, 4);
            this.lormenexArticles.Mandatory = false;
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.NameColumn = "Nazwa";
            this.lormenexArticles.ReadOnly = false;
            this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexArticles.SelectedID = int.MinValue;
            this.lormenexArticles.Size = new System.Drawing.Size(200, 22);
            this.lormenexArticles.SqlConnectionString = null;
            this.lormenexArticles.SqlParameters = null;
            this.lormenexArticles.SqlQuery = null;
            this.lormenexArticles.TabIndex = 3;
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexSearch_SelectedItemChanged);
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(3, 6);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(77, 13);
            this.lblSerial.TabIndex = 0;
            this.lblSerial.Text = "Wybierz towar:";
            // 
            // dgcResults
            // 
            this.dgcResults.BackColor = System.Drawing.SystemColors.Window;
            this.dgcResults.BlockDataReloading = false;
            this.dgcResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcResults.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcResults.ColumnsToHide")));
            this.dgcResults.ConnectionString = null;
            this.dgcResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcResults.FiltersTable = "Filters";
            this.dgcResults.GridSettingsTable = "GridSettings";
            this.dgcResults.HiddenColumnsThreshold = 10;
            this.dgcResults.IsBinded = false;
            this.dgcResults.Location = new System.Drawing.Point(3, 38);
            this.dgcResults.MultiSelect = false;
            this.dgcResults.Name = "dgcResults";
            this.dgcResults.PagingMode = true;
            this.dgcResults.PagingModeSwithingEnabled = true;
            this.dgcResults.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgcResults.Session = session1;
            this.dgcResults.ShowCloseButton = false;
            this.dgcResults.Size = new System.Drawing.Size(506, 287);
            this.dgcResults.SortAscending = true;
            this.dgcResults.SortedColumn = null;
            this.dgcResults.SqlParameters = null;
            this.dgcResults.SqlQuery = null;
            this.dgcResults.TabIndex = 1;
            this.dgcResults.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgcResults_SelvaRioExceptionEventHandler);
            // 
            // frmArticlesInLibraries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 323);
            this.Controls.Add(this.tblMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmArticlesInLibraries";
            this.Text = "Powiązania towarów z bibliotekami";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmArticlesInLibraries_RefreshView);
            this.tblMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblSerial;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgcResults;
        private magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.Label label1;
    }
}
