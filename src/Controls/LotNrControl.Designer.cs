namespace magazyn.Controls
{
    partial class LotNrControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            cmb = new LMComboBox();
            txt = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cmb
            // 
            this.cmb.BindIfNotEnabled = true;
            this.cmb.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmb.ComboValueType = ComboValueTypes.String;
            this.cmb.CustomBinder = null;
            this.cmb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmb.FormattingEnabled = true;
            this.cmb.Location = new System.Drawing.Point(0, 0);
            this.cmb.Mandatory = false;
            this.cmb.Name = "cmb";
            this.cmb.OldValue = null;
            this.cmb.Size = new System.Drawing.Size(150, 21);
            this.cmb.TabIndex = 0;
            // 
            // txt
            // 
            this.txt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt.Location = new System.Drawing.Point(0, 0);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(150, 20);
            this.txt.TabIndex = 1;
            // 
            // LotNrControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txt);
            this.Controls.Add(this.cmb);
            this.Name = "LotNrControl";
            this.Size = new System.Drawing.Size(150, 21);
            this.Load += new System.EventHandler(this.LotNrControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LMComboBox cmb;
        private System.Windows.Forms.TextBox txt;
    }
}
