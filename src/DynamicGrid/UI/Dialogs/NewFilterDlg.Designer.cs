namespace magazyn.DynamicGrid.UI.Dialogs {
    partial class NewFilterDlg {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewFilterDlg));
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.colNameDGVCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.relationDGVCol = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.valueModeDGVCol = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.valueDGVCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joinDGVCol = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.addBtnDGVCol = new System.Windows.Forms.DataGridViewButtonColumn();
            this.buttonDGVCol = new System.Windows.Forms.DataGridViewButtonColumn();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.lblFilter = new System.Windows.Forms.Label();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsBtnDelAllRows = new System.Windows.Forms.ToolStripButton();
            this.tsBtnAddRow = new System.Windows.Forms.ToolStripButton();
            this.txtFilter = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.ColumnHeadersVisible = false;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNameDGVCol,
            this.relationDGVCol,
            this.valueModeDGVCol,
            this.valueDGVCol,
            this.joinDGVCol,
            this.addBtnDGVCol,
            this.buttonDGVCol});
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView.Location = new System.Drawing.Point(0, 28);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView.Size = new System.Drawing.Size(580, 230);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            this.dataGridView.Enter += new System.EventHandler(this.dataGridView_Enter);
            this.dataGridView.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dataGridView_CellParsing);
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            this.dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
            this.dataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView_EditingControlShowing);
            this.dataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            // 
            // colNameDGVCol
            // 
            this.colNameDGVCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colNameDGVCol.HeaderText = "Nazwa kolumny";
            this.colNameDGVCol.Name = "colNameDGVCol";
            this.colNameDGVCol.ReadOnly = true;
            this.colNameDGVCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNameDGVCol.Width = 5;
            // 
            // relationDGVCol
            // 
            this.relationDGVCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.relationDGVCol.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.relationDGVCol.HeaderText = "Relacja";
            this.relationDGVCol.Name = "relationDGVCol";
            this.relationDGVCol.Width = 5;
            // 
            // valueModeDGVCol
            // 
            this.valueModeDGVCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.valueModeDGVCol.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.valueModeDGVCol.HeaderText = "Typ wartości";
            this.valueModeDGVCol.Name = "valueModeDGVCol";
            this.valueModeDGVCol.Width = 5;
            // 
            // valueDGVCol
            // 
            this.valueDGVCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.valueDGVCol.HeaderText = "Wartość";
            this.valueDGVCol.MinimumWidth = 100;
            this.valueDGVCol.Name = "valueDGVCol";
            this.valueDGVCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // joinDGVCol
            // 
            this.joinDGVCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.joinDGVCol.HeaderText = "Operator";
            this.joinDGVCol.MinimumWidth = 60;
            this.joinDGVCol.Name = "joinDGVCol";
            this.joinDGVCol.Width = 60;
            // 
            // addBtnDGVCol
            // 
            this.addBtnDGVCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.addBtnDGVCol.DefaultCellStyle = dataGridViewCellStyle1;
            this.addBtnDGVCol.HeaderText = "Dodaj";
            this.addBtnDGVCol.Name = "addBtnDGVCol";
            this.addBtnDGVCol.Text = "Dodaj";
            this.addBtnDGVCol.UseColumnTextForButtonValue = true;
            this.addBtnDGVCol.Width = 5;
            // 
            // buttonDGVCol
            // 
            this.buttonDGVCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonDGVCol.DefaultCellStyle = dataGridViewCellStyle2;
            this.buttonDGVCol.HeaderText = "Usuń";
            this.buttonDGVCol.Name = "buttonDGVCol";
            this.buttonDGVCol.Text = "Usuń";
            this.buttonDGVCol.UseColumnTextForButtonValue = true;
            this.buttonDGVCol.Width = 5;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(412, 328);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(493, 328);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Anuluj";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(12, 273);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(26, 13);
            this.lblFilter.TabIndex = 3;
            this.lblFilter.Text = "Filtr:";
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnDelAllRows,
            this.tsBtnAddRow});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(580, 25);
            this.toolStrip.TabIndex = 5;
            this.toolStrip.Text = "toolStrip1";
            // 
            // tsBtnDelAllRows
            // 
            this.tsBtnDelAllRows.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnDelAllRows.Image")));
            this.tsBtnDelAllRows.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnDelAllRows.Name = "tsBtnDelAllRows";
            this.tsBtnDelAllRows.Size = new System.Drawing.Size(147, 22);
            this.tsBtnDelAllRows.Text = "Usuń wszystkie wiersze";
            this.tsBtnDelAllRows.Click += new System.EventHandler(this.tsBtnDelAllRows_Click);
            // 
            // tsBtnAddRow
            // 
            this.tsBtnAddRow.AutoToolTip = false;
            this.tsBtnAddRow.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnAddRow.Image")));
            this.tsBtnAddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnAddRow.Name = "tsBtnAddRow";
            this.tsBtnAddRow.Size = new System.Drawing.Size(125, 22);
            this.tsBtnAddRow.Text = "Dodaj nowy wiersz";
            this.tsBtnAddRow.Click += new System.EventHandler(this.tsBtnAddRow_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtFilter.Location = new System.Drawing.Point(44, 273);
            this.txtFilter.Multiline = true;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.ReadOnly = true;
            this.txtFilter.Size = new System.Drawing.Size(536, 49);
            this.txtFilter.TabIndex = 6;
            this.txtFilter.Text = "<pusty>";
            // 
            // NewFilterDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(580, 363);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataGridView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NewFilterDlg";
            this.Text = "Filtr na kolumnie";
            this.Load += new System.EventHandler(this.NewFilterDlg_Load);
            this.SizeChanged += new System.EventHandler(this.NewFilterDlg_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsBtnAddRow;
        private System.Windows.Forms.ToolStripButton tsBtnDelAllRows;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNameDGVCol;
        private System.Windows.Forms.DataGridViewComboBoxColumn relationDGVCol;
        private System.Windows.Forms.DataGridViewComboBoxColumn valueModeDGVCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueDGVCol;
        private System.Windows.Forms.DataGridViewComboBoxColumn joinDGVCol;
        private System.Windows.Forms.DataGridViewButtonColumn addBtnDGVCol;
        private System.Windows.Forms.DataGridViewButtonColumn buttonDGVCol;
    }
}
