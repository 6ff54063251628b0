namespace magazyn.Forms.Utils
{
  partial class MsgBoxDgc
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
      this.pnlTop = new System.Windows.Forms.Panel();
      this.lblMessage = new System.Windows.Forms.Label();
      this.pbIcon = new System.Windows.Forms.PictureBox();
      this.gtc = new magazyn.GridToolbar.GridToolbarCtrl();
      this.dgc = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
      this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnNie = new System.Windows.Forms.Button();
      this.btnTak = new System.Windows.Forms.Button();
      this.pnlTop.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.pbIcon ) ).BeginInit();
      this.flpButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlTop
      // 
      this.pnlTop.Controls.Add( this.lblMessage );
      this.pnlTop.Controls.Add( this.pbIcon );
      this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTop.Location = new System.Drawing.Point( 0, 0 );
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Padding = new System.Windows.Forms.Padding( 8 );
      this.pnlTop.Size = new System.Drawing.Size( 684, 60 );
      this.pnlTop.TabIndex = 0;
      // 
      // lblMessage
      // 
      this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblMessage.Location = new System.Drawing.Point( 48, 8 );
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size( 628, 44 );
      this.lblMessage.TabIndex = 1;
      this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pbIcon
      // 
      this.pbIcon.Dock = System.Windows.Forms.DockStyle.Left;
      this.pbIcon.Location = new System.Drawing.Point( 8, 8 );
      this.pbIcon.Name = "pbIcon";
      this.pbIcon.Size = new System.Drawing.Size( 40, 44 );
      this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pbIcon.TabIndex = 0;
      this.pbIcon.TabStop = false;
      // 
      // gtc
      // 
      this.gtc.DynamicGrid = this.dgc;
      this.gtc.Location = new System.Drawing.Point( 0, 60 );
      this.gtc.Name = "gtc";
      this.gtc.ShowBtnAddRow = false;
      this.gtc.ShowBtnDeleteRow = false;
      this.gtc.ShowBtnEditRow = false;
      this.gtc.ShowBtnHistory = false;
      this.gtc.ShowBtnOpen = false;
      this.gtc.ShowBtnExportToExcel = true;
      this.gtc.ShowBtnPrint = true;
      this.gtc.Size = new System.Drawing.Size( 684, 25 );
      this.gtc.TabIndex = 1;
      // 
      // dgc
      // 
      this.dgc.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgc.Location = new System.Drawing.Point( 0, 85 );
      this.dgc.MultiSelect = false;
      this.dgc.Name = "dgc";
      this.dgc.Size = new System.Drawing.Size( 684, 300 );
      this.dgc.TabIndex = 2;
      // 
      // flpButtons
      // 
      this.flpButtons.Controls.Add( this.btnOK );
      this.flpButtons.Controls.Add( this.btnNie );
      this.flpButtons.Controls.Add( this.btnTak );
      this.flpButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flpButtons.Location = new System.Drawing.Point( 0, 385 );
      this.flpButtons.Name = "flpButtons";
      this.flpButtons.Padding = new System.Windows.Forms.Padding( 4 );
      this.flpButtons.Size = new System.Drawing.Size( 684, 37 );
      this.flpButtons.TabIndex = 3;
      // 
      // btnOK
      // 
      this.btnOK.AutoSize = true;
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size( 75, 23 );
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler( this.btnStandard_Click );
      // 
      // btnNie
      // 
      this.btnNie.AutoSize = true;
      this.btnNie.Name = "btnNie";
      this.btnNie.Size = new System.Drawing.Size( 75, 23 );
      this.btnNie.TabIndex = 2;
      this.btnNie.Text = "Nie";
      this.btnNie.UseVisualStyleBackColor = true;
      this.btnNie.Click += new System.EventHandler( this.btnStandard_Click );
      // 
      // btnTak
      // 
      this.btnTak.AutoSize = true;
      this.btnTak.Name = "btnTak";
      this.btnTak.Size = new System.Drawing.Size( 75, 23 );
      this.btnTak.TabIndex = 1;
      this.btnTak.Text = "Tak";
      this.btnTak.UseVisualStyleBackColor = true;
      this.btnTak.Click += new System.EventHandler( this.btnStandard_Click );
      // 
      // MsgBoxDgc
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 684, 422 );
      this.Controls.Add( this.dgc );
      this.Controls.Add( this.gtc );
      this.Controls.Add( this.flpButtons );
      this.Controls.Add( this.pnlTop );
      this.MinimizeBox = false;
      this.Name = "MsgBoxDgc";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "SelvaRio";
      this.pnlTop.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.pbIcon ) ).EndInit();
      this.flpButtons.ResumeLayout( false );
      this.flpButtons.PerformLayout();
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.Label lblMessage;
    private System.Windows.Forms.PictureBox pbIcon;
    private magazyn.GridToolbar.GridToolbarCtrl gtc;
    private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgc;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnNie;
    private System.Windows.Forms.Button btnTak;
  }
}
