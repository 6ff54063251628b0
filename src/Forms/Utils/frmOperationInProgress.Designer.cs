namespace magazyn.Forms.Utils
{
  partial class frmOperationInProgress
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
      this.SuspendLayout();
      // 
      // lblText
      // 
      this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblText.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold );
      this.lblText.Name = "lblText";
      this.lblText.TabIndex = 0;
      this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // frmOperationInProgress
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 430, 95 );
      this.ControlBox = false;
      this.Controls.Add( this.lblText );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "frmOperationInProgress";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Proszę czekać";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmOperationInProgress_FormClosing );
      this.ResumeLayout( false );
    }

    private System.Windows.Forms.Label lblText;
  }
}
