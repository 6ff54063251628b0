namespace magazyn.Forms.Discounts
{
    partial class frmDiscountThresholdAdd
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmDiscountThresholdAdd ) );
            this.label2 = new System.Windows.Forms.Label();
            this.numFloor = new System.Windows.Forms.NumericUpDown();
            this.grpFloor = new System.Windows.Forms.GroupBox();
            this.grpCeil = new System.Windows.Forms.GroupBox();
            this.chkNoLimit = new System.Windows.Forms.CheckBox();
            this.numCeil = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.grpValue = new System.Windows.Forms.GroupBox();
            this.numPrice = new System.Windows.Forms.NumericUpDown();
            this.rbPrice = new System.Windows.Forms.RadioButton();
            this.numValue = new System.Windows.Forms.NumericUpDown();
            this.rbValue = new System.Windows.Forms.RadioButton();
            this.lblPercent = new System.Windows.Forms.Label();
            this.numPercent = new System.Windows.Forms.NumericUpDown();
            this.rbPercent = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            ( ( System.ComponentModel.ISupportInitialize )( this.numFloor ) ).BeginInit();
            this.grpFloor.SuspendLayout();
            this.grpCeil.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.numCeil ) ).BeginInit();
            this.grpValue.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.numPrice ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.numValue ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.numPercent ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.errorProvider ) ).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 6, 42 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 224, 13 );
            this.label2.TabIndex = 2;
            this.label2.Text = "ilość mininalna dla której aktywny będzie rabat";
            // 
            // numFloor
            // 
            this.numFloor.Location = new System.Drawing.Point( 6, 19 );
            this.numFloor.Name = "numFloor";
            this.numFloor.Size = new System.Drawing.Size( 120, 20 );
            this.numFloor.TabIndex = 5;
            // 
            // grpFloor
            // 
            this.grpFloor.Controls.Add( this.numFloor );
            this.grpFloor.Controls.Add( this.label2 );
            this.grpFloor.Location = new System.Drawing.Point( 12, 12 );
            this.grpFloor.Name = "grpFloor";
            this.grpFloor.Size = new System.Drawing.Size( 513, 71 );
            this.grpFloor.TabIndex = 6;
            this.grpFloor.TabStop = false;
            this.grpFloor.Text = "Ograniczenie dolne";
            // 
            // grpCeil
            // 
            this.grpCeil.Controls.Add( this.chkNoLimit );
            this.grpCeil.Controls.Add( this.numCeil );
            this.grpCeil.Controls.Add( this.label1 );
            this.grpCeil.Location = new System.Drawing.Point( 12, 89 );
            this.grpCeil.Name = "grpCeil";
            this.grpCeil.Size = new System.Drawing.Size( 513, 71 );
            this.grpCeil.TabIndex = 7;
            this.grpCeil.TabStop = false;
            this.grpCeil.Text = "Ograniczenie górne";
            // 
            // chkNoLimit
            // 
            this.chkNoLimit.AutoSize = true;
            this.chkNoLimit.Location = new System.Drawing.Point( 166, 21 );
            this.chkNoLimit.Name = "chkNoLimit";
            this.chkNoLimit.Size = new System.Drawing.Size( 69, 17 );
            this.chkNoLimit.TabIndex = 6;
            this.chkNoLimit.Text = "bez limitu";
            this.chkNoLimit.UseVisualStyleBackColor = true;
            this.chkNoLimit.CheckedChanged += new System.EventHandler( this.chkNoLimit_CheckedChanged );
            // 
            // numCeil
            // 
            this.numCeil.Location = new System.Drawing.Point( 6, 19 );
            this.numCeil.Name = "numCeil";
            this.numCeil.Size = new System.Drawing.Size( 120, 20 );
            this.numCeil.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 6, 42 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 406, 13 );
            this.label1.TabIndex = 2;
            this.label1.Text = "rabat będzie aktywny dla ilości mniejszej niż wartość podana jako ograniczenie górne";
            // 
            // grpValue
            // 
            this.grpValue.Controls.Add( this.numPrice );
            this.grpValue.Controls.Add( this.rbPrice );
            this.grpValue.Controls.Add( this.numValue );
            this.grpValue.Controls.Add( this.rbValue );
            this.grpValue.Controls.Add( this.lblPercent );
            this.grpValue.Controls.Add( this.numPercent );
            this.grpValue.Controls.Add( this.rbPercent );
            this.grpValue.Location = new System.Drawing.Point( 12, 166 );
            this.grpValue.Name = "grpValue";
            this.grpValue.Size = new System.Drawing.Size( 513, 96 );
            this.grpValue.TabIndex = 8;
            this.grpValue.TabStop = false;
            this.grpValue.Text = "Wartość";
            // 
            // numPrice
            // 
            this.numPrice.Location = new System.Drawing.Point( 158, 65 );
            this.numPrice.Name = "numPrice";
            this.numPrice.Size = new System.Drawing.Size( 72, 20 );
            this.numPrice.TabIndex = 18;
            // 
            // rbPrice
            // 
            this.rbPrice.AutoSize = true;
            this.rbPrice.Location = new System.Drawing.Point( 24, 68 );
            this.rbPrice.Name = "rbPrice";
            this.rbPrice.Size = new System.Drawing.Size( 83, 17 );
            this.rbPrice.TabIndex = 17;
            this.rbPrice.TabStop = true;
            this.rbPrice.Text = "Nowa cena:";
            this.rbPrice.UseVisualStyleBackColor = true;
            this.rbPrice.CheckedChanged += new System.EventHandler( this.grpValueRadioButton_CheckedChanged );
            // 
            // numValue
            // 
            this.numValue.Location = new System.Drawing.Point( 158, 42 );
            this.numValue.Maximum = new decimal( new int[] {
            1000000000,
            0,
            0,
            0} );
            this.numValue.Name = "numValue";
            this.numValue.Size = new System.Drawing.Size( 72, 20 );
            this.numValue.TabIndex = 16;
            // 
            // rbValue
            // 
            this.rbValue.AutoSize = true;
            this.rbValue.Location = new System.Drawing.Point( 24, 45 );
            this.rbValue.Name = "rbValue";
            this.rbValue.Size = new System.Drawing.Size( 106, 17 );
            this.rbValue.TabIndex = 15;
            this.rbValue.TabStop = true;
            this.rbValue.Text = "Stała - kwotowa:";
            this.rbValue.UseVisualStyleBackColor = true;
            this.rbValue.CheckedChanged += new System.EventHandler( this.grpValueRadioButton_CheckedChanged );
            // 
            // lblPercent
            // 
            this.lblPercent.AutoSize = true;
            this.lblPercent.Location = new System.Drawing.Point( 236, 21 );
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size( 15, 13 );
            this.lblPercent.TabIndex = 14;
            this.lblPercent.Text = "%";
            // 
            // numPercent
            // 
            this.numPercent.DecimalPlaces = 2;
            this.numPercent.Location = new System.Drawing.Point( 158, 19 );
            this.numPercent.Name = "numPercent";
            this.numPercent.Size = new System.Drawing.Size( 72, 20 );
            this.numPercent.TabIndex = 13;
            this.numPercent.Value = new decimal( new int[] {
            1,
            0,
            0,
            458752} );
            // 
            // rbPercent
            // 
            this.rbPercent.AutoSize = true;
            this.rbPercent.Location = new System.Drawing.Point( 23, 22 );
            this.rbPercent.Name = "rbPercent";
            this.rbPercent.Size = new System.Drawing.Size( 119, 17 );
            this.rbPercent.TabIndex = 12;
            this.rbPercent.TabStop = true;
            this.rbPercent.Text = "Stała - procentowa:";
            this.rbPercent.UseVisualStyleBackColor = true;
            this.rbPercent.CheckedChanged += new System.EventHandler( this.grpValueRadioButton_CheckedChanged );
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point( 449, 282 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point( 369, 284 );
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size( 75, 23 );
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Zapisz";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler( this.btnSave_Click );
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmDiscountThresholdAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size( 536, 317 );
            this.Controls.Add( this.btnSave );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.grpValue );
            this.Controls.Add( this.grpCeil );
            this.Controls.Add( this.grpFloor );
            this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "frmDiscountThresholdAdd";
            this.ShowInTaskbar = false;
            this.Text = "Wartość progowa rabatu";
            this.Load += new System.EventHandler( this.frmDiscountThresholdAdd_Load );
            ( ( System.ComponentModel.ISupportInitialize )( this.numFloor ) ).EndInit();
            this.grpFloor.ResumeLayout( false );
            this.grpFloor.PerformLayout();
            this.grpCeil.ResumeLayout( false );
            this.grpCeil.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.numCeil ) ).EndInit();
            this.grpValue.ResumeLayout( false );
            this.grpValue.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.numPrice ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.numValue ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.numPercent ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.errorProvider ) ).EndInit();
            this.ResumeLayout( false );
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numFloor;
        private System.Windows.Forms.GroupBox grpFloor;
        private System.Windows.Forms.GroupBox grpCeil;
        private System.Windows.Forms.NumericUpDown numCeil;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkNoLimit;
        private System.Windows.Forms.GroupBox grpValue;
        private System.Windows.Forms.NumericUpDown numPrice;
        private System.Windows.Forms.RadioButton rbPrice;
        private System.Windows.Forms.NumericUpDown numValue;
        private System.Windows.Forms.RadioButton rbValue;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.NumericUpDown numPercent;
        private System.Windows.Forms.RadioButton rbPercent;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
