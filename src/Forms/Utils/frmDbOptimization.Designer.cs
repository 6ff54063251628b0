namespace magazyn.Forms.Utils
{
  partial class frmDbOptimization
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
      this.lblText.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ) );
      this.lblText.Location = new System.Drawing.Point( 0, 0 );
      this.lblText.Name = "lblText";
      this.lblText.Size = new System.Drawing.Size( 430, 95 );
      this.lblText.TabIndex = 0;
      this.lblText.Text = "Optymalizacja bazy danych. Proszę czekać...";
      this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // frmDbOptimization
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 430, 95 );
      this.Controls.Add( this.lblText );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmDbOptimization";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Optymalizacja bazy danych";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmDbAsyncQuery_FormClosing );
      this.ResumeLayout( false );
    }

    private System.Windows.Forms.Label lblText;
  }
}
