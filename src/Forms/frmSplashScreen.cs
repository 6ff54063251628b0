/*
 * Borderless, centred splash window with a logo, a status label and a progress bar. Each
 * SetNextStep call sets the label text and moves the bar one step; with Maximum 6 and Step 1, six
 * calls fill it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn.Forms
{
    public class frmSplashScreen : Form
    {
        private IContainer components;
        private PictureBox picLogo;
        private Label lblInfo;
        private Panel panel;
        private ProgressBar progressBar;
        private Timer timer;

        public frmSplashScreen()
        {
            InitializeComponent();
            T.Translate(this);
            if (T.Language == T.EN)
                this.picLogo.Image = magazyn.Properties.Resources.logoEN;
        }

        public void SetNextStep(string title)
        {
            lblInfo.Text = title;
            // PerformStep stops at Maximum, so extra calls leave the bar full.
            progressBar.PerformStep();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSplashScreen));
            this.picLogo = new PictureBox();
            this.lblInfo = new Label();
            this.panel = new Panel();
            this.progressBar = new ProgressBar();
            this.timer = new Timer(this.components);
            ((ISupportInitialize)(this.picLogo)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            this.picLogo.Dock = DockStyle.Top;
            this.picLogo.Image = magazyn.Properties.Resources.logo;
            this.picLogo.Location = new Point(0, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(638, 192);
            this.picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = Color.White;
            this.lblInfo.Location = new Point(51, 195);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(532, 30);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "...";
            this.lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel
            // 
            this.panel.BorderStyle = BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.progressBar);
            this.panel.Controls.Add(this.picLogo);
            this.panel.Controls.Add(this.lblInfo);
            this.panel.Dock = DockStyle.Fill;
            this.panel.Location = new Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new Size(640, 260);
            this.panel.TabIndex = 2;
            // 
            // progressBar
            // 
            this.progressBar.Dock = DockStyle.Bottom;
            this.progressBar.Location = new Point(0, 242);
            this.progressBar.Maximum = 6;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(638, 16);
            this.progressBar.Step = 1;
            this.progressBar.Style = ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 2;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            // 
            // frmSplashScreen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(640, 260);
            this.ControlBox = false;
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSplashScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            ((ISupportInitialize)(this.picLogo)).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
