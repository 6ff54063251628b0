namespace magazyn.Forms.Documents
{
  partial class frmDocumentAmountSelect
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.rbStock = new System.Windows.Forms.RadioButton();
      this.rbColumn = new System.Windows.Forms.RadioButton();
      this.cmbColumn = new System.Windows.Forms.ComboBox();
      this.rbAmount = new System.Windows.Forms.RadioButton();
      this.txtAmount = new System.Windows.Forms.TextBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnAnuluj = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // rbStock
      // 
      this.rbStock.AutoSize = true;
      this.rbStock.Location = new System.Drawing.Point( 12, 12 );
      this.rbStock.Name = "rbStock";
      this.rbStock.TabIndex = 0;
      this.rbStock.Text = "Ilość równa stanowi magazynowemu";
      this.rbStock.UseVisualStyleBackColor = true;
      // 
      // rbColumn
      // 
      this.rbColumn.AutoSize = true;
      this.rbColumn.Location = new System.Drawing.Point( 12, 38 );
      this.rbColumn.Name = "rbColumn";
      this.rbColumn.TabIndex = 1;
      this.rbColumn.Text = "Ilość z kolumny:";
      this.rbColumn.UseVisualStyleBackColor = true;
      this.rbColumn.CheckedChanged += new System.EventHandler( this.rb_CheckedChanged );
      // 
      // cmbColumn
      // 
      this.cmbColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbColumn.Location = new System.Drawing.Point( 160, 37 );
      this.cmbColumn.Name = "cmbColumn";
      this.cmbColumn.Size = new System.Drawing.Size( 200, 21 );
      this.cmbColumn.TabIndex = 2;
      // 
      // rbAmount
      // 
      this.rbAmount.AutoSize = true;
      this.rbAmount.Checked = true;
      this.rbAmount.Location = new System.Drawing.Point( 12, 66 );
      this.rbAmount.Name = "rbAmount";
      this.rbAmount.TabIndex = 3;
      this.rbAmount.TabStop = true;
      this.rbAmount.Text = "Stała ilość:";
      this.rbAmount.UseVisualStyleBackColor = true;
      this.rbAmount.CheckedChanged += new System.EventHandler( this.rb_CheckedChanged );
      // 
      // txtAmount
      // 
      this.txtAmount.Location = new System.Drawing.Point( 160, 65 );
      this.txtAmount.Name = "txtAmount";
      this.txtAmount.Size = new System.Drawing.Size( 200, 20 );
      this.txtAmount.TabIndex = 4;
      this.txtAmount.Text = "1";
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.btnOK.Location = new System.Drawing.Point( 216, 101 );
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size( 75, 23 );
      this.btnOK.TabIndex = 10;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
      // 
      // btnAnuluj
      // 
      this.btnAnuluj.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAnuluj.Location = new System.Drawing.Point( 297, 101 );
      this.btnAnuluj.Name = "btnAnuluj";
      this.btnAnuluj.Size = new System.Drawing.Size( 75, 23 );
      this.btnAnuluj.TabIndex = 11;
      this.btnAnuluj.Text = "Anuluj";
      this.btnAnuluj.UseVisualStyleBackColor = true;
      // 
      // frmDocumentAmountSelect
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnAnuluj;
      this.ClientSize = new System.Drawing.Size( 384, 136 );
      this.Controls.Add( this.btnAnuluj );
      this.Controls.Add( this.btnOK );
      this.Controls.Add( this.txtAmount );
      this.Controls.Add( this.rbAmount );
      this.Controls.Add( this.cmbColumn );
      this.Controls.Add( this.rbColumn );
      this.Controls.Add( this.rbStock );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Text = "Ilości na dokumencie";
      this.MinimizeBox = false;
      this.Name = "frmDocumentAmountSelect";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    private System.Windows.Forms.RadioButton rbStock;
    private System.Windows.Forms.RadioButton rbColumn;
    private System.Windows.Forms.ComboBox cmbColumn;
    private System.Windows.Forms.RadioButton rbAmount;
    private System.Windows.Forms.TextBox txtAmount;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnAnuluj;
  }
}
