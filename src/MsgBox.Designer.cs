namespace magazyn
{
  partial class MsgBox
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
      this.pnlMessage = new System.Windows.Forms.Panel();
      this.lblMessage = new System.Windows.Forms.LinkLabel();
      this.chkRememberChoice = new System.Windows.Forms.CheckBox();
      this.flpCheckBoxes = new System.Windows.Forms.FlowLayoutPanel();
      this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
      ( (System.ComponentModel.ISupportInitialize)( this.pbIcon ) ).BeginInit();
      this.pnlMessage.SuspendLayout();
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
      // pnlMessage
      // 
      this.pnlMessage.AutoScroll = true;
      this.pnlMessage.Controls.Add( this.lblMessage );
      this.pnlMessage.Location = new System.Drawing.Point( 56, 12 );
      this.pnlMessage.Name = "pnlMessage";
      this.pnlMessage.Size = new System.Drawing.Size( 360, 40 );
      this.pnlMessage.TabIndex = 1;
      // 
      // lblMessage
      // 
      this.lblMessage.AutoSize = true;
      this.lblMessage.LinkArea = new System.Windows.Forms.LinkArea( 0, 0 );
      this.lblMessage.Location = new System.Drawing.Point( 0, 0 );
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size( 0, 13 );
      this.lblMessage.TabIndex = 0;
      this.lblMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.lblMessage_LinkClicked );
      // 
      // chkRememberChoice
      // 
      this.chkRememberChoice.AutoSize = true;
      this.chkRememberChoice.Location = new System.Drawing.Point( 56, 60 );
      this.chkRememberChoice.Name = "chkRememberChoice";
      this.chkRememberChoice.Size = new System.Drawing.Size( 175, 17 );
      this.chkRememberChoice.TabIndex = 2;
      this.chkRememberChoice.Text = "Zapamiętaj wybór i nie pytaj ponownie";
      this.chkRememberChoice.UseVisualStyleBackColor = true;
      this.chkRememberChoice.Visible = false;
      // 
      // flpCheckBoxes
      // 
      this.flpCheckBoxes.AutoSize = true;
      this.flpCheckBoxes.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.flpCheckBoxes.Location = new System.Drawing.Point( 56, 84 );
      this.flpCheckBoxes.Name = "flpCheckBoxes";
      this.flpCheckBoxes.Size = new System.Drawing.Size( 0, 0 );
      this.flpCheckBoxes.TabIndex = 3;
      this.flpCheckBoxes.Visible = false;
      // 
      // flpButtons
      // 
      this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flpButtons.Location = new System.Drawing.Point( 12, 90 );
      this.flpButtons.Name = "flpButtons";
      this.flpButtons.Size = new System.Drawing.Size( 404, 31 );
      this.flpButtons.TabIndex = 4;
      // 
      // MsgBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 428, 133 );
      this.Controls.Add( this.flpButtons );
      this.Controls.Add( this.flpCheckBoxes );
      this.Controls.Add( this.chkRememberChoice );
      this.Controls.Add( this.pnlMessage );
      this.Controls.Add( this.pbIcon );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MsgBox";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "SelvaRio";
      this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.MsgBox_KeyDown );
      ( (System.ComponentModel.ISupportInitialize)( this.pbIcon ) ).EndInit();
      this.pnlMessage.ResumeLayout( false );
      this.pnlMessage.PerformLayout();
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    private System.Windows.Forms.PictureBox pbIcon;
    private System.Windows.Forms.Panel pnlMessage;
    private System.Windows.Forms.LinkLabel lblMessage;
    private System.Windows.Forms.CheckBox chkRememberChoice;
    private System.Windows.Forms.FlowLayoutPanel flpCheckBoxes;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
  }
}
