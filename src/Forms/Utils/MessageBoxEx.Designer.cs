namespace magazyn.Forms.Utils
{
  partial class MessageBoxEx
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
      this.pbIcon = new System.Windows.Forms.PictureBox();
      this.lblTitle = new System.Windows.Forms.Label();
      this.txtDetails = new System.Windows.Forms.TextBox();
      this.btnOK = new System.Windows.Forms.Button();
      ( (System.ComponentModel.ISupportInitialize)( this.pbIcon ) ).BeginInit();
      this.SuspendLayout();
      // 
      // pbIcon
      // 
      this.pbIcon.Location = new System.Drawing.Point( 12, 12 );
      this.pbIcon.Name = "pbIcon";
      this.pbIcon.Size = new System.Drawing.Size( 32, 32 );
      this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pbIcon.TabIndex = 0;
      this.pbIcon.TabStop = false;
      // 
      // lblTitle
      // 
      this.lblTitle.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.lblTitle.Location = new System.Drawing.Point( 56, 12 );
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size( 416, 48 );
      this.lblTitle.TabIndex = 1;
      // 
      // txtDetails
      // 
      this.txtDetails.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.txtDetails.Location = new System.Drawing.Point( 12, 66 );
      this.txtDetails.Multiline = true;
      this.txtDetails.Name = "txtDetails";
      this.txtDetails.ReadOnly = true;
      this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.txtDetails.Size = new System.Drawing.Size( 460, 200 );
      this.txtDetails.TabIndex = 2;
      this.txtDetails.WordWrap = false;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point( 397, 276 );
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size( 75, 23 );
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      // 
      // MessageBoxEx
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnOK;
      this.ClientSize = new System.Drawing.Size( 484, 311 );
      this.Controls.Add( this.btnOK );
      this.Controls.Add( this.txtDetails );
      this.Controls.Add( this.lblTitle );
      this.Controls.Add( this.pbIcon );
      this.MinimizeBox = false;
      this.Name = "MessageBoxEx";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      ( (System.ComponentModel.ISupportInitialize)( this.pbIcon ) ).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    private System.Windows.Forms.PictureBox pbIcon;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.TextBox txtDetails;
    private System.Windows.Forms.Button btnOK;
  }
}
