namespace magazyn.Forms.Warehouses
{
  partial class frmWarehouseSelect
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWarehouseSelect));
      this.cmbDstWarehouses = new System.Windows.Forms.ComboBox();
      this.lblText = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.lblSrc = new System.Windows.Forms.Label();
      this.cmbSrcWarehouses = new System.Windows.Forms.ComboBox();
      this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // cmbDstWarehouses
      // 
      this.cmbDstWarehouses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbDstWarehouses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbDstWarehouses.FormattingEnabled = true;
      this.cmbDstWarehouses.Location = new System.Drawing.Point(12, 76);
      this.cmbDstWarehouses.Name = "cmbDstWarehouses";
      this.cmbDstWarehouses.Size = new System.Drawing.Size(222, 21);
      this.cmbDstWarehouses.TabIndex = 0;
      // 
      // lblText
      // 
      this.lblText.AutoSize = true;
      this.lblText.Location = new System.Drawing.Point(9, 60);
      this.lblText.Name = "lblText";
      this.lblText.Size = new System.Drawing.Size(138, 13);
      this.lblText.TabIndex = 1;
      this.lblText.Text = "Wybierz magazyn docelowy";
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnOK.Location = new System.Drawing.Point(12, 122);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 2;
      this.btnOK.Text = "&OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(159, 122);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "&Anuluj";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // lblSrc
      // 
      this.lblSrc.AutoSize = true;
      this.lblSrc.Location = new System.Drawing.Point(9, 6);
      this.lblSrc.Name = "lblSrc";
      this.lblSrc.Size = new System.Drawing.Size(136, 13);
      this.lblSrc.TabIndex = 5;
      this.lblSrc.Text = "Wybierz magazyn źródłowy";
      // 
      // cmbSrcWarehouses
      // 
      this.cmbSrcWarehouses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbSrcWarehouses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbSrcWarehouses.FormattingEnabled = true;
      this.cmbSrcWarehouses.Location = new System.Drawing.Point(12, 22);
      this.cmbSrcWarehouses.Name = "cmbSrcWarehouses";
      this.cmbSrcWarehouses.Size = new System.Drawing.Size(222, 21);
      this.cmbSrcWarehouses.TabIndex = 4;
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // frmWarehouseSelect
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(246, 157);
      this.Controls.Add(this.lblSrc);
      this.Controls.Add(this.cmbSrcWarehouses);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lblText);
      this.Controls.Add(this.cmbDstWarehouses);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmWarehouseSelect";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Wybór magazynu";
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private System.Windows.Forms.ComboBox cmbDstWarehouses;
    private System.Windows.Forms.Label lblText;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label lblSrc;
    private System.Windows.Forms.ComboBox cmbSrcWarehouses;
    private System.Windows.Forms.ErrorProvider errorProvider;
  }
}
