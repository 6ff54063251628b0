namespace magazyn.Controls.MDITab {
    partial class MDITabControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCloseOthers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenuHide = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuHideTabBar = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenu.SuspendLayout();
            this.ctxMenuHide.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuClose,
            this.mnuCloseOthers,
            this.mnuCloseAll});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.Size = new System.Drawing.Size(199, 70);
            // 
            // mnuClose
            // 
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Size = new System.Drawing.Size(198, 22);
            this.mnuClose.Text = "Zamknij kartę";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // mnuCloseOthers
            // 
            this.mnuCloseOthers.Name = "mnuCloseOthers";
            this.mnuCloseOthers.Size = new System.Drawing.Size(198, 22);
            this.mnuCloseOthers.Text = "Zamknij inne karty";
            this.mnuCloseOthers.Click += new System.EventHandler(this.mnuCloseOthers_Click);
            // 
            // mnuCloseAll
            // 
            this.mnuCloseAll.Name = "mnuCloseAll";
            this.mnuCloseAll.Size = new System.Drawing.Size(198, 22);
            this.mnuCloseAll.Text = "Zamknij wszystkie karty";
            this.mnuCloseAll.Click += new System.EventHandler(this.mnuCloseAll_Click);
            // 
            // ctxMenuHide
            // 
            this.ctxMenuHide.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHideTabBar});
            this.ctxMenuHide.Name = "ctxMenuHide";
            this.ctxMenuHide.Size = new System.Drawing.Size(183, 48);
            // 
            // mnuHideTabBar
            // 
            this.mnuHideTabBar.Name = "mnuHideTabBar";
            this.mnuHideTabBar.Size = new System.Drawing.Size(182, 22);
            this.mnuHideTabBar.Text = "Ukryj pasek zakładek";
            this.mnuHideTabBar.Click += new System.EventHandler(this.mnuHideTabBar_Click);
            // 
            // MDITabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "MDITabControl";
            this.Size = new System.Drawing.Size(408, 24);
            this.Load += new System.EventHandler(this.MDITabControl_Load);
            this.MouseLeave += new System.EventHandler(this.MDITabControl_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MDITabControl_MouseMove);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MDITabControl_MouseClick);
            this.Resize += new System.EventHandler(this.MDITabControl_Resize);
            this.ctxMenu.ResumeLayout(false);
            this.ctxMenuHide.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseOthers;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseAll;
        private System.Windows.Forms.ContextMenuStrip ctxMenuHide;
        private System.Windows.Forms.ToolStripMenuItem mnuHideTabBar;
    }
}
