namespace magazyn.MIRALIO.UI.Dialogs
{
    partial class frmComplexColumnDesign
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
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblBody = new System.Windows.Forms.Label();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.lblColumns = new System.Windows.Forms.Label();
            this.lstColumns = new System.Windows.Forms.ListBox();
            this.lblLayout = new System.Windows.Forms.Label();
            this.cmbLayout = new System.Windows.Forms.ComboBox();
            this.lblTabStop = new System.Windows.Forms.Label();
            this.numTabStop = new System.Windows.Forms.NumericUpDown();
            this.lblMaxImageWidth = new System.Windows.Forms.Label();
            this.numMaxImageWidth = new System.Windows.Forms.NumericUpDown();
            this.chkRowSpanImage = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Nazwa kolumny:";
            this.lblName.AutoSize = true;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(262, 20);
            this.txtName.TabIndex = 1;
            // 
            // lblBody
            // 
            this.lblBody.Location = new System.Drawing.Point(12, 41);
            this.lblBody.Name = "lblBody";
            this.lblBody.TabIndex = 2;
            this.lblBody.Text = "Treść (@[kolumna] wstawia wartość, tabulator dzieli na dwie kolumny):";
            this.lblBody.AutoSize = true;
            // 
            // txtBody
            // 
            this.txtBody.Location = new System.Drawing.Point(12, 60);
            this.txtBody.Name = "txtBody";
            this.txtBody.Size = new System.Drawing.Size(360, 220);
            this.txtBody.TabIndex = 3;
            this.txtBody.Multiline = true;
            this.txtBody.AcceptsReturn = true;
            this.txtBody.AcceptsTab = true;
            this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtBody.WordWrap = false;
            // 
            // lblColumns
            // 
            this.lblColumns.Location = new System.Drawing.Point(384, 41);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.TabIndex = 4;
            this.lblColumns.Text = "Kolumny (dwuklik wstawia):";
            this.lblColumns.AutoSize = true;
            // 
            // lstColumns
            // 
            this.lstColumns.Location = new System.Drawing.Point(387, 60);
            this.lstColumns.Name = "lstColumns";
            this.lstColumns.Size = new System.Drawing.Size(185, 220);
            this.lstColumns.TabIndex = 5;
            this.lstColumns.DoubleClick += new System.EventHandler(this.lstColumns_DoubleClick);
            // 
            // lblLayout
            // 
            this.lblLayout.Location = new System.Drawing.Point(12, 293);
            this.lblLayout.Name = "lblLayout";
            this.lblLayout.TabIndex = 6;
            this.lblLayout.Text = "Układ:";
            this.lblLayout.AutoSize = true;
            // 
            // cmbLayout
            // 
            this.cmbLayout.Location = new System.Drawing.Point(60, 290);
            this.cmbLayout.Name = "cmbLayout";
            this.cmbLayout.Size = new System.Drawing.Size(120, 21);
            this.cmbLayout.TabIndex = 7;
            this.cmbLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayout.SelectedIndexChanged += new System.EventHandler(this.cmbLayout_SelectedIndexChanged);
            // 
            // lblTabStop
            // 
            this.lblTabStop.Location = new System.Drawing.Point(190, 293);
            this.lblTabStop.Name = "lblTabStop";
            this.lblTabStop.TabIndex = 8;
            this.lblTabStop.Text = "Podział (%):";
            this.lblTabStop.AutoSize = true;
            // 
            // numTabStop
            // 
            this.numTabStop.Location = new System.Drawing.Point(260, 291);
            this.numTabStop.Name = "numTabStop";
            this.numTabStop.Size = new System.Drawing.Size(50, 20);
            this.numTabStop.TabIndex = 9;
            this.numTabStop.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numTabStop.Maximum = new decimal(new int[] { 95, 0, 0, 0 });
            this.numTabStop.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // lblMaxImageWidth
            // 
            this.lblMaxImageWidth.Location = new System.Drawing.Point(320, 293);
            this.lblMaxImageWidth.Name = "lblMaxImageWidth";
            this.lblMaxImageWidth.TabIndex = 10;
            this.lblMaxImageWidth.Text = "Maks. szerokość obrazu:";
            this.lblMaxImageWidth.AutoSize = true;
            // 
            // numMaxImageWidth
            // 
            this.numMaxImageWidth.Location = new System.Drawing.Point(450, 291);
            this.numMaxImageWidth.Name = "numMaxImageWidth";
            this.numMaxImageWidth.Size = new System.Drawing.Size(60, 20);
            this.numMaxImageWidth.TabIndex = 11;
            this.numMaxImageWidth.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numMaxImageWidth.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numMaxImageWidth.Value = new decimal(new int[] { 150, 0, 0, 0 });
            // 
            // chkRowSpanImage
            // 
            this.chkRowSpanImage.Location = new System.Drawing.Point(12, 320);
            this.chkRowSpanImage.Name = "chkRowSpanImage";
            this.chkRowSpanImage.Size = new System.Drawing.Size(250, 17);
            this.chkRowSpanImage.TabIndex = 12;
            this.chkRowSpanImage.Text = "Obraz na całą wysokość wiersza";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(416, 326);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(497, 326);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmComplexColumnDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblBody);
            this.Controls.Add(this.txtBody);
            this.Controls.Add(this.lblColumns);
            this.Controls.Add(this.lstColumns);
            this.Controls.Add(this.lblLayout);
            this.Controls.Add(this.cmbLayout);
            this.Controls.Add(this.lblTabStop);
            this.Controls.Add(this.numTabStop);
            this.Controls.Add(this.lblMaxImageWidth);
            this.Controls.Add(this.numMaxImageWidth);
            this.Controls.Add(this.chkRowSpanImage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmComplexColumnDesign";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kolumna złożona";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblBody;
        private System.Windows.Forms.TextBox txtBody;
        private System.Windows.Forms.Label lblColumns;
        private System.Windows.Forms.ListBox lstColumns;
        private System.Windows.Forms.Label lblLayout;
        private System.Windows.Forms.ComboBox cmbLayout;
        private System.Windows.Forms.Label lblTabStop;
        private System.Windows.Forms.NumericUpDown numTabStop;
        private System.Windows.Forms.Label lblMaxImageWidth;
        private System.Windows.Forms.NumericUpDown numMaxImageWidth;
        private System.Windows.Forms.CheckBox chkRowSpanImage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
