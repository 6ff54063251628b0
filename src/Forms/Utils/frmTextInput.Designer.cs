namespace magazyn.Forms.Utils
{
  partial class frmTextInput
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
      this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.lblInfo = new System.Windows.Forms.Label();
      this.lblText = new System.Windows.Forms.Label();
      this.txtValue = new System.Windows.Forms.TextBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnAnuluj = new System.Windows.Forms.Button();
      this.tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel
      // 
      this.tableLayoutPanel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.tableLayoutPanel.ColumnCount = 1;
      this.tableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
      this.tableLayoutPanel.Controls.Add( this.lblInfo, 0, 0 );
      this.tableLayoutPanel.Controls.Add( this.lblText, 0, 1 );
      this.tableLayoutPanel.Controls.Add( this.txtValue, 0, 2 );
      this.tableLayoutPanel.Location = new System.Drawing.Point( 12, 12 );
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      this.tableLayoutPanel.RowCount = 3;
      this.tableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
      this.tableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
      this.tableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
      this.tableLayoutPanel.Size = new System.Drawing.Size( 360, 60 );
      this.tableLayoutPanel.TabIndex = 0;
      // 
      // lblInfo
      // 
      this.lblInfo.AutoSize = true;
      this.lblInfo.MaximumSize = new System.Drawing.Size( 355, 0 );
      this.lblInfo.Name = "lblInfo";
      this.lblInfo.TabIndex = 0;
      this.lblInfo.Visible = false;
      // 
      // lblText
      // 
      this.lblText.AutoSize = true;
      this.lblText.Name = "lblText";
      this.lblText.TabIndex = 1;
      // 
      // txtValue
      // 
      this.txtValue.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtValue.Name = "txtValue";
      this.txtValue.TabIndex = 2;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.btnOK.Location = new System.Drawing.Point( 216, 80 );
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size( 75, 23 );
      this.btnOK.TabIndex = 1;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
      // 
      // btnAnuluj
      // 
      this.btnAnuluj.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAnuluj.Location = new System.Drawing.Point( 297, 80 );
      this.btnAnuluj.Name = "btnAnuluj";
      this.btnAnuluj.Size = new System.Drawing.Size( 75, 23 );
      this.btnAnuluj.TabIndex = 2;
      this.btnAnuluj.Text = "Anuluj";
      this.btnAnuluj.UseVisualStyleBackColor = true;
      // 
      // frmTextInput
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnAnuluj;
      this.ClientSize = new System.Drawing.Size( 384, 115 );
      this.Controls.Add( this.btnAnuluj );
      this.Controls.Add( this.btnOK );
      this.Controls.Add( this.tableLayoutPanel );
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmTextInput";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.tableLayoutPanel.ResumeLayout( false );
      this.tableLayoutPanel.PerformLayout();
      this.ResumeLayout( false );
    }

    protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.Label lblInfo;
    private System.Windows.Forms.Label lblText;
    private System.Windows.Forms.TextBox txtValue;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnAnuluj;
  }
}
