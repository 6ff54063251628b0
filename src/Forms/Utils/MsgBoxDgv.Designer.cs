namespace magazyn.Forms.Utils
{
  partial class MsgBoxDgv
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
      this.components = new System.ComponentModel.Container();
      this.pnlTop = new System.Windows.Forms.Panel();
      this.lblMessage = new System.Windows.Forms.Label();
      this.pbIcon = new System.Windows.Forms.PictureBox();
      this.dgv = new System.Windows.Forms.DataGridView();
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.chkOption1 = new System.Windows.Forms.CheckBox();
      this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnNie = new System.Windows.Forms.Button();
      this.btnTak = new System.Windows.Forms.Button();
      this.toolTip = new System.Windows.Forms.ToolTip( this.components );
      this.pnlTop.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.pbIcon ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.dgv ) ).BeginInit();
      this.pnlBottom.SuspendLayout();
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
      this.pnlTop.Size = new System.Drawing.Size( 584, 70 );
      this.pnlTop.TabIndex = 0;
      // 
      // lblMessage
      // 
      this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblMessage.Location = new System.Drawing.Point( 48, 8 );
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size( 528, 54 );
      this.lblMessage.TabIndex = 1;
      this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pbIcon
      // 
      this.pbIcon.Dock = System.Windows.Forms.DockStyle.Left;
      this.pbIcon.Location = new System.Drawing.Point( 8, 8 );
      this.pbIcon.Name = "pbIcon";
      this.pbIcon.Size = new System.Drawing.Size( 40, 54 );
      this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pbIcon.TabIndex = 0;
      this.pbIcon.TabStop = false;
      // 
      // dgv
      // 
      this.dgv.AllowUserToAddRows = false;
      this.dgv.AllowUserToDeleteRows = false;
      this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
      this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgv.Location = new System.Drawing.Point( 0, 70 );
      this.dgv.Name = "dgv";
      this.dgv.ReadOnly = true;
      this.dgv.RowHeadersVisible = false;
      this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgv.Size = new System.Drawing.Size( 584, 262 );
      this.dgv.TabIndex = 1;
      // 
      // pnlBottom
      // 
      this.pnlBottom.Controls.Add( this.flpButtons );
      this.pnlBottom.Controls.Add( this.chkOption1 );
      this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottom.Location = new System.Drawing.Point( 0, 332 );
      this.pnlBottom.Name = "pnlBottom";
      this.pnlBottom.Size = new System.Drawing.Size( 584, 37 );
      this.pnlBottom.TabIndex = 2;
      // 
      // chkOption1
      // 
      this.chkOption1.AutoSize = true;
      this.chkOption1.Location = new System.Drawing.Point( 12, 10 );
      this.chkOption1.Name = "chkOption1";
      this.chkOption1.Size = new System.Drawing.Size( 15, 14 );
      this.chkOption1.TabIndex = 0;
      this.chkOption1.UseVisualStyleBackColor = true;
      this.chkOption1.Visible = false;
      // 
      // flpButtons
      // 
      this.flpButtons.Controls.Add( this.btnOK );
      this.flpButtons.Controls.Add( this.btnNie );
      this.flpButtons.Controls.Add( this.btnTak );
      this.flpButtons.Dock = System.Windows.Forms.DockStyle.Right;
      this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flpButtons.Location = new System.Drawing.Point( 314, 0 );
      this.flpButtons.Name = "flpButtons";
      this.flpButtons.Padding = new System.Windows.Forms.Padding( 4 );
      this.flpButtons.Size = new System.Drawing.Size( 270, 37 );
      this.flpButtons.TabIndex = 1;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size( 75, 23 );
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      // 
      // btnNie
      // 
      this.btnNie.DialogResult = System.Windows.Forms.DialogResult.No;
      this.btnNie.Name = "btnNie";
      this.btnNie.Size = new System.Drawing.Size( 75, 23 );
      this.btnNie.TabIndex = 2;
      this.btnNie.Text = "Nie";
      this.btnNie.UseVisualStyleBackColor = true;
      // 
      // btnTak
      // 
      this.btnTak.DialogResult = System.Windows.Forms.DialogResult.Yes;
      this.btnTak.Name = "btnTak";
      this.btnTak.Size = new System.Drawing.Size( 75, 23 );
      this.btnTak.TabIndex = 1;
      this.btnTak.Text = "Tak";
      this.btnTak.UseVisualStyleBackColor = true;
      // 
      // MsgBoxDgv
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 584, 369 );
      this.Controls.Add( this.dgv );
      this.Controls.Add( this.pnlBottom );
      this.Controls.Add( this.pnlTop );
      this.MinimizeBox = false;
      this.Name = "MsgBoxDgv";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "SelvaRio";
      this.pnlTop.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.pbIcon ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.dgv ) ).EndInit();
      this.pnlBottom.ResumeLayout( false );
      this.pnlBottom.PerformLayout();
      this.flpButtons.ResumeLayout( false );
      this.ResumeLayout( false );
    }

    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.Label lblMessage;
    private System.Windows.Forms.PictureBox pbIcon;
    private System.Windows.Forms.DataGridView dgv;
    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.CheckBox chkOption1;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnNie;
    private System.Windows.Forms.Button btnTak;
    private System.Windows.Forms.ToolTip toolTip;
  }
}
