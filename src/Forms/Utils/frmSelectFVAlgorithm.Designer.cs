namespace magazyn.Forms.Utils
{
  partial class frmSelectFVAlgorithm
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
      this.rbNetto = new System.Windows.Forms.RadioButton();
      this.rbBrutto = new System.Windows.Forms.RadioButton();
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
      this.lblText.Text = "Wybierz sposób wyliczania wartości faktury:";
      // 
      // rbNetto
      // 
      this.rbNetto.AutoSize = true;
      this.rbNetto.Location = new System.Drawing.Point( 24, 32 );
      this.rbNetto.Name = "rbNetto";
      this.rbNetto.TabIndex = 1;
      this.rbNetto.Text = "Faktura Netto (VAT liczony od sumy wartości netto)";
      this.rbNetto.UseVisualStyleBackColor = true;
      // 
      // rbBrutto
      // 
      this.rbBrutto.AutoSize = true;
      this.rbBrutto.Location = new System.Drawing.Point( 24, 55 );
      this.rbBrutto.Name = "rbBrutto";
      this.rbBrutto.TabIndex = 2;
      this.rbBrutto.Text = "Faktura Brutto (VAT liczony od sumy wartości brutto)";
      this.rbBrutto.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point( 216, 86 );
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size( 75, 23 );
      this.btnOK.TabIndex = 3;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      // 
      // btnAnuluj
      // 
      this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAnuluj.Location = new System.Drawing.Point( 297, 86 );
      this.btnAnuluj.Name = "btnAnuluj";
      this.btnAnuluj.Size = new System.Drawing.Size( 75, 23 );
      this.btnAnuluj.TabIndex = 4;
      this.btnAnuluj.Text = "Anuluj";
      this.btnAnuluj.UseVisualStyleBackColor = true;
      // 
      // frmSelectFVAlgorithm
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnAnuluj;
      this.ClientSize = new System.Drawing.Size( 384, 121 );
      this.Controls.Add( this.btnAnuluj );
      this.Controls.Add( this.btnOK );
      this.Controls.Add( this.rbBrutto );
      this.Controls.Add( this.rbNetto );
      this.Controls.Add( this.lblText );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmSelectFVAlgorithm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Algorytm faktury";
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    private System.Windows.Forms.Label lblText;
    private System.Windows.Forms.RadioButton rbNetto;
    private System.Windows.Forms.RadioButton rbBrutto;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnAnuluj;
  }
}
