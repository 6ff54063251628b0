namespace magazyn.MIRALIO.UI.Dialogs
{
    partial class MultiLabelDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this.rbSingle = new System.Windows.Forms.RadioButton();
            this.rbMulti = new System.Windows.Forms.RadioButton();
            this.lblRows = new System.Windows.Forms.Label();
            this.numRows = new System.Windows.Forms.NumericUpDown();
            this.lblColumns = new System.Windows.Forms.Label();
            this.numColumns = new System.Windows.Forms.NumericUpDown();
            this.lblStartIndex = new System.Windows.Forms.Label();
            this.numStartIndex = new System.Windows.Forms.NumericUpDown();
            this.lblCopyCount = new System.Windows.Forms.Label();
            this.numCopyCount = new System.Windows.Forms.NumericUpDown();
            this.lblLabelCountColumn = new System.Windows.Forms.Label();
            this.cmbLabelCountColumn = new System.Windows.Forms.ComboBox();
            this.lblCopyMode = new System.Windows.Forms.Label();
            this.cmbCopyMode = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbSingle
            // 
            this.rbSingle.Location = new System.Drawing.Point(12, 12);
            this.rbSingle.Name = "rbSingle";
            this.rbSingle.Size = new System.Drawing.Size(320, 17);
            this.rbSingle.TabIndex = 0;
            this.rbSingle.Text = "Jedna etykieta na stronie";
            this.rbSingle.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbMulti
            // 
            this.rbMulti.Location = new System.Drawing.Point(12, 35);
            this.rbMulti.Name = "rbMulti";
            this.rbMulti.Size = new System.Drawing.Size(320, 17);
            this.rbMulti.TabIndex = 1;
            this.rbMulti.Text = "Wiele etykiet na stronie";
            this.rbMulti.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // lblRows
            // 
            this.lblRows.Location = new System.Drawing.Point(30, 63);
            this.lblRows.Name = "lblRows";
            this.lblRows.TabIndex = 2;
            this.lblRows.Text = "Wiersze:";
            this.lblRows.AutoSize = true;
            // 
            // numRows
            // 
            this.numRows.Location = new System.Drawing.Point(180, 61);
            this.numRows.Name = "numRows";
            this.numRows.Size = new System.Drawing.Size(60, 20);
            this.numRows.TabIndex = 3;
            this.numRows.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRows.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // lblColumns
            // 
            this.lblColumns.Location = new System.Drawing.Point(30, 89);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.TabIndex = 4;
            this.lblColumns.Text = "Kolumny:";
            this.lblColumns.AutoSize = true;
            // 
            // numColumns
            // 
            this.numColumns.Location = new System.Drawing.Point(180, 87);
            this.numColumns.Name = "numColumns";
            this.numColumns.Size = new System.Drawing.Size(60, 20);
            this.numColumns.TabIndex = 5;
            this.numColumns.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numColumns.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // lblStartIndex
            // 
            this.lblStartIndex.Location = new System.Drawing.Point(30, 115);
            this.lblStartIndex.Name = "lblStartIndex";
            this.lblStartIndex.TabIndex = 6;
            this.lblStartIndex.Text = "Pierwsza etykieta:";
            this.lblStartIndex.AutoSize = true;
            // 
            // numStartIndex
            // 
            this.numStartIndex.Location = new System.Drawing.Point(180, 113);
            this.numStartIndex.Name = "numStartIndex";
            this.numStartIndex.Size = new System.Drawing.Size(60, 20);
            this.numStartIndex.TabIndex = 7;
            this.numStartIndex.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numStartIndex.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // lblCopyCount
            // 
            this.lblCopyCount.Location = new System.Drawing.Point(12, 147);
            this.lblCopyCount.Name = "lblCopyCount";
            this.lblCopyCount.TabIndex = 8;
            this.lblCopyCount.Text = "Liczba kopii:";
            this.lblCopyCount.AutoSize = true;
            // 
            // numCopyCount
            // 
            this.numCopyCount.Location = new System.Drawing.Point(180, 145);
            this.numCopyCount.Name = "numCopyCount";
            this.numCopyCount.Size = new System.Drawing.Size(60, 20);
            this.numCopyCount.TabIndex = 9;
            this.numCopyCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCopyCount.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // lblLabelCountColumn
            // 
            this.lblLabelCountColumn.Location = new System.Drawing.Point(12, 173);
            this.lblLabelCountColumn.Name = "lblLabelCountColumn";
            this.lblLabelCountColumn.TabIndex = 10;
            this.lblLabelCountColumn.Text = "Kolumna z liczbą etykiet:";
            this.lblLabelCountColumn.AutoSize = true;
            // 
            // cmbLabelCountColumn
            // 
            this.cmbLabelCountColumn.Location = new System.Drawing.Point(180, 170);
            this.cmbLabelCountColumn.Name = "cmbLabelCountColumn";
            this.cmbLabelCountColumn.Size = new System.Drawing.Size(162, 21);
            this.cmbLabelCountColumn.TabIndex = 11;
            this.cmbLabelCountColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblCopyMode
            // 
            this.lblCopyMode.Location = new System.Drawing.Point(12, 200);
            this.lblCopyMode.Name = "lblCopyMode";
            this.lblCopyMode.TabIndex = 12;
            this.lblCopyMode.Text = "Kopie:";
            this.lblCopyMode.AutoSize = true;
            // 
            // cmbCopyMode
            // 
            this.cmbCopyMode.Location = new System.Drawing.Point(180, 197);
            this.cmbCopyMode.Name = "cmbCopyMode";
            this.cmbCopyMode.Size = new System.Drawing.Size(162, 21);
            this.cmbCopyMode.TabIndex = 13;
            this.cmbCopyMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(186, 236);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(267, 236);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // MultiLabelDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 271);
            this.Controls.Add(this.rbSingle);
            this.Controls.Add(this.rbMulti);
            this.Controls.Add(this.lblRows);
            this.Controls.Add(this.numRows);
            this.Controls.Add(this.lblColumns);
            this.Controls.Add(this.numColumns);
            this.Controls.Add(this.lblStartIndex);
            this.Controls.Add(this.numStartIndex);
            this.Controls.Add(this.lblCopyCount);
            this.Controls.Add(this.numCopyCount);
            this.Controls.Add(this.lblLabelCountColumn);
            this.Controls.Add(this.cmbLabelCountColumn);
            this.Controls.Add(this.lblCopyMode);
            this.Controls.Add(this.cmbCopyMode);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiLabelDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tryb wydruku";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rbSingle;
        private System.Windows.Forms.RadioButton rbMulti;
        private System.Windows.Forms.Label lblRows;
        private System.Windows.Forms.NumericUpDown numRows;
        private System.Windows.Forms.Label lblColumns;
        private System.Windows.Forms.NumericUpDown numColumns;
        private System.Windows.Forms.Label lblStartIndex;
        private System.Windows.Forms.NumericUpDown numStartIndex;
        private System.Windows.Forms.Label lblCopyCount;
        private System.Windows.Forms.NumericUpDown numCopyCount;
        private System.Windows.Forms.Label lblLabelCountColumn;
        private System.Windows.Forms.ComboBox cmbLabelCountColumn;
        private System.Windows.Forms.Label lblCopyMode;
        private System.Windows.Forms.ComboBox cmbCopyMode;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
