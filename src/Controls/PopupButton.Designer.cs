namespace magazyn.Controls {
    partial class PopupButton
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
            components=new System.ComponentModel.Container();
            btnMain = new System.Windows.Forms.Button();
            btnPopup = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(components);
            this.SuspendLayout();
            // 
            // btnMain
            // 
            btnMain.Location = new System.Drawing.Point(0, 0);
            btnMain.Name = "btnMain";
            btnMain.Size = new System.Drawing.Size(75, 23);
            btnMain.TabIndex = 0;
            btnMain.Text = "Generuj";
            btnMain.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnMain.UseVisualStyleBackColor = true;
            btnMain.Click += new System.EventHandler(this.btnMain_Click);
            // 
            // btnPopup
            // 
            btnPopup.Location = new System.Drawing.Point(75, 0);
            btnPopup.Name = "btnPopup";
            btnPopup.Size = new System.Drawing.Size(21, 23);
            btnPopup.TabIndex = 1;
            btnPopup.UseVisualStyleBackColor = true;
            btnPopup.Click += new System.EventHandler(this.btnPopup_Click);
            btnPopup.Paint += new System.Windows.Forms.PaintEventHandler(this.btnPopup_Paint);
            // 
            // PopupButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(btnPopup);
            this.Controls.Add(btnMain);
            this.Name = "PopupButton";
            this.Size = new System.Drawing.Size(97, 23);
            Load += new System.EventHandler(this.PopupButton_Load);
            SizeChanged += new System.EventHandler(this.PopupButton_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion

        #region Controls

        private System.Windows.Forms.Button btnMain;
        private System.Windows.Forms.Button btnPopup;
        private System.Windows.Forms.ToolTip toolTip1;

        #endregion
    }   
}
