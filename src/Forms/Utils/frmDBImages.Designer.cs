namespace magazyn.Forms.Utils
{
  partial class frmDBImages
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
      this.lstItems = new System.Windows.Forms.ListBox();
      this.pnlPreview = new System.Windows.Forms.Panel();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnAnuluj = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lstItems
      // 
      this.lstItems.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left ) ) );
      this.lstItems.IntegralHeight = false;
      this.lstItems.Location = new System.Drawing.Point( 12, 12 );
      this.lstItems.Name = "lstItems";
      this.lstItems.Size = new System.Drawing.Size( 180, 300 );
      this.lstItems.TabIndex = 0;
      this.lstItems.SelectedIndexChanged += new System.EventHandler( this.lstItems_SelectedIndexChanged );
      this.lstItems.DoubleClick += new System.EventHandler( this.btnOK_Click );
      // 
      // pnlPreview
      // 
      this.pnlPreview.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlPreview.Location = new System.Drawing.Point( 198, 12 );
      this.pnlPreview.Name = "pnlPreview";
      this.pnlPreview.Size = new System.Drawing.Size( 374, 300 );
      this.pnlPreview.TabIndex = 1;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.btnOK.Location = new System.Drawing.Point( 416, 322 );
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size( 75, 23 );
      this.btnOK.TabIndex = 2;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
      // 
      // btnAnuluj
      // 
      this.btnAnuluj.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAnuluj.Location = new System.Drawing.Point( 497, 322 );
      this.btnAnuluj.Name = "btnAnuluj";
      this.btnAnuluj.Size = new System.Drawing.Size( 75, 23 );
      this.btnAnuluj.TabIndex = 3;
      this.btnAnuluj.Text = "Anuluj";
      this.btnAnuluj.UseVisualStyleBackColor = true;
      // 
      // frmDBImages
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnAnuluj;
      this.ClientSize = new System.Drawing.Size( 584, 357 );
      this.Controls.Add( this.btnAnuluj );
      this.Controls.Add( this.btnOK );
      this.Controls.Add( this.pnlPreview );
      this.Controls.Add( this.lstItems );
      this.MinimizeBox = false;
      this.Name = "frmDBImages";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Obrazy w bazie danych";
      this.ResumeLayout( false );
    }

    private System.Windows.Forms.ListBox lstItems;
    private System.Windows.Forms.Panel pnlPreview;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnAnuluj;
  }
}
