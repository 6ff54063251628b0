namespace magazyn.Forms.Utils
{
  partial class frmMultiTextInput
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
      this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnAnuluj = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblText
      // 
      this.lblText.AutoSize = true;
      this.lblText.Location = new System.Drawing.Point( 12, 9 );
      this.lblText.Name = "lblText";
      this.lblText.TabIndex = 0;
      // 
      // tlpFields
      // 
      this.tlpFields.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.tlpFields.AutoScroll = true;
      this.tlpFields.ColumnCount = 2;
      this.tlpFields.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 40F ) );
      this.tlpFields.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 60F ) );
      this.tlpFields.Location = new System.Drawing.Point( 12, 32 );
      this.tlpFields.Name = "tlpFields";
      this.tlpFields.Size = new System.Drawing.Size( 400, 180 );
      this.tlpFields.TabIndex = 1;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.btnOK.Location = new System.Drawing.Point( 256, 222 );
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
      this.btnAnuluj.Location = new System.Drawing.Point( 337, 222 );
      this.btnAnuluj.Name = "btnAnuluj";
      this.btnAnuluj.Size = new System.Drawing.Size( 75, 23 );
      this.btnAnuluj.TabIndex = 3;
      this.btnAnuluj.Text = "Anuluj";
      this.btnAnuluj.UseVisualStyleBackColor = true;
      // 
      // frmMultiTextInput
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnAnuluj;
      this.ClientSize = new System.Drawing.Size( 424, 257 );
      this.Controls.Add( this.btnAnuluj );
      this.Controls.Add( this.btnOK );
      this.Controls.Add( this.tlpFields );
      this.Controls.Add( this.lblText );
      this.MinimizeBox = false;
      this.Name = "frmMultiTextInput";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    private System.Windows.Forms.Label lblText;
    private System.Windows.Forms.TableLayoutPanel tlpFields;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnAnuluj;
  }
}
