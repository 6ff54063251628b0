namespace magazyn.Controls.DynamicGrid.UI.Dialogs
{
    partial class MultiSortingDialog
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
            this.chkMultiSorting = new System.Windows.Forms.CheckBox();
            this.lblColumn = new System.Windows.Forms.Label();
            this.cmbColumn = new System.Windows.Forms.ComboBox();
            this.chkAscending = new System.Windows.Forms.CheckBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstSorting = new System.Windows.Forms.ListBox();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnToggle = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkMultiSorting
            // 
            this.chkMultiSorting.Location = new System.Drawing.Point(12, 12);
            this.chkMultiSorting.Name = "chkMultiSorting";
            this.chkMultiSorting.Size = new System.Drawing.Size(300, 17);
            this.chkMultiSorting.TabIndex = 0;
            this.chkMultiSorting.Text = "Sortowanie wielopoziomowe";
            this.chkMultiSorting.CheckedChanged += new System.EventHandler(this.chkMultiSorting_CheckedChanged);
            // 
            // lblColumn
            // 
            this.lblColumn.Location = new System.Drawing.Point(12, 41);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.TabIndex = 1;
            this.lblColumn.Text = "Kolumna:";
            this.lblColumn.AutoSize = true;
            // 
            // cmbColumn
            // 
            this.cmbColumn.Location = new System.Drawing.Point(70, 38);
            this.cmbColumn.Name = "cmbColumn";
            this.cmbColumn.Size = new System.Drawing.Size(200, 21);
            this.cmbColumn.TabIndex = 2;
            this.cmbColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // chkAscending
            // 
            this.chkAscending.Location = new System.Drawing.Point(280, 40);
            this.chkAscending.Name = "chkAscending";
            this.chkAscending.Size = new System.Drawing.Size(70, 17);
            this.chkAscending.TabIndex = 3;
            this.chkAscending.Text = "Rosnąco";
            this.chkAscending.Checked = true;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(350, 36);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Dodaj";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstSorting
            // 
            this.lstSorting.Location = new System.Drawing.Point(12, 66);
            this.lstSorting.Name = "lstSorting";
            this.lstSorting.Size = new System.Drawing.Size(332, 186);
            this.lstSorting.TabIndex = 5;
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(350, 66);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 6;
            this.btnUp.Text = "W górę";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(350, 95);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 7;
            this.btnDown.Text = "W dół";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnToggle
            // 
            this.btnToggle.Location = new System.Drawing.Point(350, 124);
            this.btnToggle.Name = "btnToggle";
            this.btnToggle.Size = new System.Drawing.Size(75, 23);
            this.btnToggle.TabIndex = 8;
            this.btnToggle.Text = "Kierunek";
            this.btnToggle.UseVisualStyleBackColor = true;
            this.btnToggle.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(350, 153);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 9;
            this.btnRemove.Text = "Usuń";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(266, 266);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(347, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // MultiSortingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 301);
            this.Controls.Add(this.chkMultiSorting);
            this.Controls.Add(this.lblColumn);
            this.Controls.Add(this.cmbColumn);
            this.Controls.Add(this.chkAscending);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lstSorting);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnToggle);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiSortingDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sortowanie wielopoziomowe";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkMultiSorting;
        private System.Windows.Forms.Label lblColumn;
        private System.Windows.Forms.ComboBox cmbColumn;
        private System.Windows.Forms.CheckBox chkAscending;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lstSorting;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnToggle;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
