namespace magazyn.Forms.Utils
{
  partial class frmProgress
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
      this.prgBar = new System.Windows.Forms.ProgressBar();
      this.SuspendLayout();
      // 
      // lblText
      // 
      this.lblText.Location = new System.Drawing.Point( 12, 9 );
      this.lblText.Name = "lblText";
      this.lblText.Size = new System.Drawing.Size( 400, 30 );
      this.lblText.TabIndex = 0;
      this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // prgBar
      // 
      this.prgBar.Location = new System.Drawing.Point( 12, 45 );
      this.prgBar.Name = "prgBar";
      this.prgBar.Size = new System.Drawing.Size( 400, 23 );
      this.prgBar.Step = 1;
      this.prgBar.TabIndex = 1;
      // 
      // frmProgress
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 424, 80 );
      this.ControlBox = false;
      this.Controls.Add( this.prgBar );
      this.Controls.Add( this.lblText );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "frmProgress";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Proszę czekać";
      this.ResumeLayout( false );
    }

    private System.Windows.Forms.Label lblText;
    private System.Windows.Forms.ProgressBar prgBar;
  }
}
