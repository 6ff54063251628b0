namespace magazyn.Controls.DateSelectors.WeekBasedDateControl {
    partial class LMWeekBasedDateTimePicker {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.textBox = new DatePickerTextBox();
            this.btnDropDown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(167, 20);
            this.textBox.TabIndex = 0;
            // 
            // btnDropDown
            // 
            this.btnDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDropDown.Location = new System.Drawing.Point(176, 0);
            this.btnDropDown.Name = "btnDropDown";
            this.btnDropDown.Size = new System.Drawing.Size(20, 20);
            this.btnDropDown.TabIndex = 1;
            this.btnDropDown.UseVisualStyleBackColor = true;
            this.btnDropDown.Paint += new System.Windows.Forms.PaintEventHandler(this.btnDropDown_Paint);
            this.btnDropDown.Click += new System.EventHandler(this.btnDropDown_Click);
            // 
            // LMWeekBasedDateTimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Controls.Add(this.btnDropDown);
            this.Controls.Add(this.textBox);
            this.Name = "LMWeekBasedDateTimePicker";
            this.Size = new System.Drawing.Size(201, 20);
            this.SizeChanged += new System.EventHandler(this.LMWeekBasedDateTimePicker_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DatePickerTextBox textBox;
        private System.Windows.Forms.Button btnDropDown;
    }
}
