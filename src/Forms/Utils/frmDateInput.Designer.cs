namespace magazyn.Forms.Utils
{
  partial class frmDateInput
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
      this.lblText = new System.Windows.Forms.Label();
      this.lblDate = new System.Windows.Forms.Label();
      this.dtpDate = new System.Windows.Forms.DateTimePicker();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnAnuluj = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblText
      // 
      this.lblText.Location = new System.Drawing.Point( 12, 9 );
      this.lblText.Name = "lblText";
      this.lblText.Size = new System.Drawing.Size( 400, 80 );
      this.lblText.TabIndex = 0;
      // 
      // lblDate
      // 
      this.lblDate.AutoSize = true;
      this.lblDate.Location = new System.Drawing.Point( 12, 99 );
      this.lblDate.Name = "lblDate";
      this.lblDate.TabIndex = 1;
      this.lblDate.Text = "Data:";
      // 
      // dtpDate
      // 
      this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpDate.Location = new System.Drawing.Point( 212, 95 );
      this.dtpDate.Name = "dtpDate";
      this.dtpDate.Size = new System.Drawing.Size( 200, 20 );
      this.dtpDate.TabIndex = 2;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point( 256, 128 );
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size( 75, 23 );
      this.btnOK.TabIndex = 3;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      // 
      // btnAnuluj
      // 
      this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAnuluj.Location = new System.Drawing.Point( 337, 128 );
      this.btnAnuluj.Name = "btnAnuluj";
      this.btnAnuluj.Size = new System.Drawing.Size( 75, 23 );
      this.btnAnuluj.TabIndex = 4;
      this.btnAnuluj.Text = "Anuluj";
      this.btnAnuluj.UseVisualStyleBackColor = true;
      // 
      // frmDateInput
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnAnuluj;
      this.ClientSize = new System.Drawing.Size( 424, 163 );
      this.Controls.Add( this.btnAnuluj );
      this.Controls.Add( this.btnOK );
      this.Controls.Add( this.dtpDate );
      this.Controls.Add( this.lblDate );
      this.Controls.Add( this.lblText );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmDateInput";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    private System.Windows.Forms.Label lblText;
    private System.Windows.Forms.Label lblDate;
    private System.Windows.Forms.DateTimePicker dtpDate;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnAnuluj;
  }
}
