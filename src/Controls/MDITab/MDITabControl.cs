/*
 * Draws a strip of tabs with TabRenderer, one per MDI child of the parent form, and lets the user
 * switch, close or hide them. Each paint rebuilds m_childrenRects from the current children, and
 * the mouse handlers hit-test against that same map, so clicks and hover use the layout of the
 * last paint. Load subscribes to the parent's MDI and control events, which keep the strip visible
 * only while children exist. Hover state lives in m_hotForm, and every mouse move or leave
 * repaints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using magazyn.Commons.Enums;

namespace magazyn.Controls.MDITab {
    public partial class MDITabControl : UserControl {
        private const int TabMargin = 2;

        private const int TabWidth = 150;

        private readonly Size ImageSize = new Size(15, 15);

        /// <summary>
        /// Child form under the mouse, or null; drawn in the Hot state unless it is the active
        /// child.
        /// </summary>
        private Form m_hotForm;

        /// <summary>
        /// Tab rectangles from the last paint, keyed by child form and used for hit testing.
        /// </summary>
        private Dictionary<Form, Rectangle> m_childrenRects = new Dictionary<Form, Rectangle>();

        public static bool IsSupported => TabRenderer.IsSupported;

        public MDITabControl() {
            InitializeComponent();
            Translate();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if(!MDITabControl.IsSupported) {
                return;
            }
            //Hides the control, if there are no lest open MDI Windows.
            if(this.ParentForm == null || this.ParentForm.MdiChildren.Length == 0 || !this.Enabled) {
                this.Visible = false;
            }
            if(this.ParentForm == null || this.ParentForm.MdiChildren.Length == 0 || !this.Enabled) {
                return;
            }
            RecalculateChildrenRects();
            foreach(KeyValuePair<Form, Rectangle> pair in m_childrenRects) {
                TabItemState state = TabItemState.Normal;
                // Selected takes precedence over Hot, so the active tab never shows the hover
                // look.
                if(pair.Key == this.ParentForm.ActiveMdiChild) {
                    state = TabItemState.Selected;
                } else if(m_hotForm == pair.Key) {
                    state = TabItemState.Hot;
                }
                DrawTabItem(pair.Key, pair.Value, e.Graphics, state);
            }
        }

        /// <summary>
        /// The icon goes 2 px from the tab's left edge, centred vertically; the title is prefixed
        /// with spaces covering the icon width plus 2 px so the text starts after it, and
        /// EndEllipsis cuts titles too long for the tab.
        /// </summary>
        private void DrawTabItem(Form form, Rectangle rectangle, Graphics graphics, TabItemState state) {
            Rectangle imageBounds = new Rectangle(rectangle.X + 2, rectangle.Y + (rectangle.Height - ImageSize.Height) / 2, ImageSize.Width, ImageSize.Height);
            string spaces = CalculateLeadingSpaces(ImageSize.Width + 2, graphics);
            TabRenderer.DrawTabItem(graphics, rectangle, spaces + form.Text, this.Font, TextFormatFlags.EndEllipsis | TextFormatFlags.LeftAndRightPadding, form.Icon.ToBitmap(),
                imageBounds, false, state);
        }

        /// <summary>
        /// Returns enough spaces to span width pixels, rounding up; for width 17 and a 4 px space,
        /// 17 / 4 = 4.25 gives 5 spaces.
        /// </summary>
        private string CalculateLeadingSpaces(int width, Graphics g) {
            SizeF singleSpace = g.MeasureString(" ", this.Font);
            double spaceCount = Math.Ceiling(width / singleSpace.Width);
            return new string(' ', (int)spaceCount);
        }

        /// <summary>
        /// Uses fixed 150 px tabs with 2 px gaps while all of them fit, otherwise splits the width
        /// evenly. With width 408, maxWidth is 406: two children need 304 and start at x 2 and 154;
        /// three need 456, so each tab is 406 / 3 - 2 = 133 px, at x 2, 137 and 272. Tabs are inset
        /// 2 px top and bottom, so a 24 px strip gives 20 px tabs.
        /// </summary>
        private void RecalculateChildrenRects() {
            int maxWidth = this.Width - TabMargin;
            m_childrenRects.Clear();
            if((TabWidth + TabMargin) * this.ParentForm.MdiChildren.Length <= maxWidth) {
                int left = TabMargin;
                foreach(Form child in this.ParentForm.MdiChildren) {
                    m_childrenRects[child] = new Rectangle(left, TabMargin, TabWidth, this.Height - 2 * TabMargin);
                    left = m_childrenRects[child].Right + TabMargin;
                }
            } else {
                int tabWidth = (maxWidth / this.ParentForm.MdiChildren.Length) - TabMargin;
                int left = TabMargin;
                foreach(Form child in this.ParentForm.MdiChildren) {
                    m_childrenRects[child] = new Rectangle(left, TabMargin, tabWidth, this.Height - 2 * TabMargin);
                    left = m_childrenRects[child].Right + TabMargin;
                }
            }
        }

        /// <summary>
        /// Width is margin, icon, margin, rounded-up text width and margin; an 80 px title gives 2
        /// + 15 + 2 + 80 + 2 = 101.
        /// </summary>
        private Size GetTabSize(Form frm, Graphics g) {
            string formTextStr = this.GetTabTitle(frm);
            SizeF textSize = g.MeasureString(formTextStr, this.Font);
            return new Size(TabMargin + ImageSize.Width + TabMargin + (int)Math.Ceiling(textSize.Width) + TabMargin, this.Height - 2 * TabMargin);
        }

        /// <summary>
        /// Keeps at most 20 characters and appends "..." when it cuts, so titles are at most 23
        /// characters long.
        /// </summary>
        private string GetTabTitle(Form frm) {
            string formTextStr = frm.Text;
            if(formTextStr.Length > 20) {
                formTextStr = formTextStr.Substring(0, 20);
                formTextStr += "...";
            }
            return formTextStr;
        }

        private void MDITabControl_Load(object sender, EventArgs e) {
            if(this.ParentForm != null) {
                this.ParentForm.MdiChildActivate += new EventHandler(ParentForm_MdiChildActivate);
                this.ParentForm.ControlAdded += new ControlEventHandler(ParentForm_ControlAdded);
                this.ParentForm.ControlRemoved += new ControlEventHandler(ParentForm_ControlRemoved);
            }
            this.Visible = (this.ParentForm.MdiChildren.Length != 0);
        }

        private void ParentForm_ControlRemoved(object sender, ControlEventArgs e) {
            UpdateVisible();
        }

        private void ParentForm_ControlAdded(object sender, ControlEventArgs e) {
            UpdateVisible();
        }

        private void ParentForm_MdiChildActivate(object sender, EventArgs e) {
            UpdateVisible();
            this.Invalidate();
        }

        /// <summary>
        /// Does nothing while disabled, so once the bar has been hidden from its menu, which also
        /// disables it, adding or activating children does not show it again.
        /// </summary>
        private void UpdateVisible() {
            if(this.ParentForm != null && this.Enabled)
                this.Visible = this.ParentForm.MdiChildren.Length != 0;
        }

        private void MDITabControl_Resize(object sender, EventArgs e) {
            this.Invalidate();
        }

        /// <summary>
        /// The clicked child is activated before the right-click menu opens, because the close
        /// commands act on ActiveMdiChild; a right click outside every tab offers only the hide
        /// menu. When the parent is frmMain, its ActivateMDIChildForm method is used instead of
        /// Activate.
        /// </summary>
        private void MDITabControl_MouseClick(object sender, MouseEventArgs e) {
            foreach(Form child in m_childrenRects.Keys) {
                if(m_childrenRects[child].Contains(e.Location)) {
                    if(this.ParentForm is frmMain)
                        ((frmMain)this.ParentForm).ActivateMDIChildForm(child);
                    else
                        child.Activate();
                    this.Invalidate();
                    if(e.Button == MouseButtons.Right) {
                        this.ctxMenu.Show(this.PointToScreen(e.Location));
                    }
                    return;
                }
            }
            if(e.Button == MouseButtons.Right) {
                this.ctxMenuHide.Show(this.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Repaints on every move so the hover highlight follows the pointer.
        /// </summary>
        private void MDITabControl_MouseMove(object sender, MouseEventArgs e) {
            m_hotForm = null;
            foreach(KeyValuePair<Form, Rectangle> pair in m_childrenRects) {
                if(pair.Value.Contains(e.Location)) {
                    m_hotForm = pair.Key;
                }
            }
            this.Invalidate();
        }

        private void MDITabControl_MouseLeave(object sender, EventArgs e) {
            m_hotForm = null;
            this.Invalidate();
        }

        private void mnuClose_Click(object sender, EventArgs e) {
            this.ParentForm.ActiveMdiChild.Close();
        }

        /// <summary>
        /// Compares each child with the active one, so only the tab last clicked or otherwise
        /// active stays open.
        /// </summary>
        private void mnuCloseOthers_Click(object sender, EventArgs e) {
            foreach(Form form in this.ParentForm.MdiChildren) {
                if(form != this.ParentForm.ActiveMdiChild) {
                    form.Close();
                }
            }
        }

        private void mnuCloseAll_Click(object sender, EventArgs e) {
            foreach(Form form in this.ParentForm.MdiChildren) {
                form.Close();
            }
        }

        /// <summary>
        /// After confirmation, stores ShowTabBar as false in the current user's settings and marks
        /// them modified when a user is set; the strip is then hidden and disabled, so
        /// UpdateVisible and OnPaint keep it off.
        /// </summary>
        private void mnuHideTabBar_Click(object sender, EventArgs e) {
            if(MsgBox.ShowQuestion("Czy na pewno chcesz wyłączyć pasek zakładek?") != DialogResult.Yes) {
                return;
            }
            if(Ustawienia.CurrentUser != null) {
                Ustawienia.CurrentUser.UserSettings.ShowTabBar = Trilean.False;
                Ustawienia.CurrentUser.UserSettings.ModifiedFlag = true;
            }
            this.Visible = this.Enabled = false;
        }

        /// <summary>
        /// Called from the constructor after InitializeComponent, when the items of both menus
        /// exist.
        /// </summary>
        internal void Translate() {
            T.TranslateMenuStrip(this.ctxMenu.Items);
            T.TranslateMenuStrip(this.ctxMenuHide.Items);
        }
    }
}
