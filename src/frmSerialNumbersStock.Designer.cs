namespace magazyn
{
    partial class frmSerialNumbersStock
    {
        /// <summary>
        /// Kontener komponentów.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Zwalnia używane zasoby.
        /// </summary>
        /// <param name="disposing">Czy zwalniać zasoby zarządzane.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSerialNumbersStock));
            this.dgcResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.SuspendLayout();
            // 
            // dgcResults
            // 
            this.dgcResults.BackColor = System.Drawing.SystemColors.Window;
            this.dgcResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcResults.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcResults.ColumnsToHide")));
            this.dgcResults.ConnectionString = null;
            this.dgcResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcResults.FiltersTable = "Filters";
            this.dgcResults.GridSettingsTable = "GridSettings";
            this.dgcResults.HiddenColumnsThreshold = 10;
            this.dgcResults.IsBinded = false;
            this.dgcResults.Location = new System.Drawing.Point(0, 0);
            this.dgcResults.MultiSelect = false;
            this.dgcResults.Name = "dgcResults";
            this.dgcResults.PagingMode = true;
            this.dgcResults.PagingModeSwithingEnabled = true;
            this.dgcResults.ShowCloseButton = false;
            this.dgcResults.Size = new System.Drawing.Size(392, 223);
            this.dgcResults.SortAscending = true;
            this.dgcResults.SortedColumn = null;
            this.dgcResults.SqlParameters = null;
            this.dgcResults.TabIndex = 0;
            // 
            // frmSerialNumbersStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 223);
            this.Controls.Add(this.dgcResults);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSerialNumbersStock";
            this.Text = "Numery seryjne na stanie dla towaru:";
            this.ResumeLayout(false);
        }

        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgcResults;
    }
}
