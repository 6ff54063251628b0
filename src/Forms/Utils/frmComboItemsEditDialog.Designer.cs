namespace magazyn.Forms.Utils
{
  partial class frmComboItemsEditDialog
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
      this.lblValue = new System.Windows.Forms.Label();
      this.txtValue = new System.Windows.Forms.TextBox();
      this.chkDefault = new System.Windows.Forms.CheckBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnAnuluj = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblValue
      // 
      this.lblValue.AutoSize = true;
      this.lblValue.Location = new System.Drawing.Point( 12, 15 );
      this.lblValue.Name = "lblValue";
      this.lblValue.TabIndex = 0;
      this.lblValue.Text = "Wartość:";
      // 
      // txtValue
      // 
      this.txtValue.Location = new System.Drawing.Point( 100, 12 );
      this.txtValue.Name = "txtValue";
      this.txtValue.Size = new System.Drawing.Size( 272, 20 );
      this.txtValue.TabIndex = 1;
      // 
      // chkDefault
      // 
      this.chkDefault.AutoSize = true;
      this.chkDefault.Location = new System.Drawing.Point( 100, 40 );
      this.chkDefault.Name = "chkDefault";
      this.chkDefault.TabIndex = 2;
      this.chkDefault.Text = "Domyślna";
      this.chkDefault.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point( 216, 70 );
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size( 75, 23 );
      this.btnOK.TabIndex = 3;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
      // 
      // btnAnuluj
      // 
      this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAnuluj.Location = new System.Drawing.Point( 297, 70 );
      this.btnAnuluj.Name = "btnAnuluj";
      this.btnAnuluj.Size = new System.Drawing.Size( 75, 23 );
      this.btnAnuluj.TabIndex = 4;
      this.btnAnuluj.Text = "Anuluj";
      this.btnAnuluj.UseVisualStyleBackColor = true;
      // 
      // frmComboItemsEditDialog
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnAnuluj;
      this.ClientSize = new System.Drawing.Size( 384, 105 );
      this.Controls.Add( this.btnAnuluj );
      this.Controls.Add( this.btnOK );
      this.Controls.Add( this.chkDefault );
      this.Controls.Add( this.txtValue );
      this.Controls.Add( this.lblValue );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmComboItemsEditDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    private System.Windows.Forms.Label lblValue;
    private System.Windows.Forms.TextBox txtValue;
    private System.Windows.Forms.CheckBox chkDefault;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnAnuluj;
  }
}
