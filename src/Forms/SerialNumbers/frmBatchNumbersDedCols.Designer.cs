namespace magazyn.Forms.SerialNumbers
{
    partial class frmBatchNumbersDedCols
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBatchNumbersDedCols));
            this.uxDedicatedColumns = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // uxDedicatedColumns
            // 
            this.uxDedicatedColumns.AllowMoveToTab = false;
            this.uxDedicatedColumns.AllowResizeParentWindow = true;
            this.uxDedicatedColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uxDedicatedColumns.AutoLayoutParentForm = true;
            this.uxDedicatedColumns.AutoScrollLayoutPanel = false;
            this.uxDedicatedColumns.AutoSpan = false;
            this.uxDedicatedColumns.BackColor = System.Drawing.SystemColors.Control;
            this.uxDedicatedColumns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxDedicatedColumns.DocumentType = null;
            this.uxDedicatedColumns.IsDedFieldsTabbed = false;
            this.uxDedicatedColumns.IsProduct = magazyn.Commons.Enums.Trilean.Unset;
            this.uxDedicatedColumns.ItemGroup = null;
            this.uxDedicatedColumns.Label = null;
            this.uxDedicatedColumns.Location = new System.Drawing.Point(12, 12);
            this.uxDedicatedColumns.MinLabelWidth = 0;
            this.uxDedicatedColumns.Name = "uxDedicatedColumns";
            this.uxDedicatedColumns.RowID = -1;
            this.uxDedicatedColumns.Size = new System.Drawing.Size(392, 202);
            this.uxDedicatedColumns.TabIndex = 0;
            this.uxDedicatedColumns.Table = "BatchNumbersDC";
            this.uxDedicatedColumns.UseTableLayout = false;
            this.uxDedicatedColumns.DedicatedColumnValueChanged += new System.EventHandler<magazyn.Controls.DedicatedColumns.DedicatedColumnValueChangedEventArgs>(this.uxDedicatedColumns_DedicatedColumnValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(329, 220);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(248, 220);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmBatchNumbersDedCols
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(416, 262);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.uxDedicatedColumns);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBatchNumbersDedCols";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "BatchNumbersDC";
            this.Text = "Kolumny dedykowane dla numeru serii";
            this.Load += new System.EventHandler(this.frmBatchNumbersDedCols_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private magazyn.Controls.DedicatedColumns.ucDedicatedFields uxDedicatedColumns;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
