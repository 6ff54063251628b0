/*
 * Builds a split button from an attached ContextMenuStrip. btnMain runs the currently checked menu
 * item, and the narrow btnPopup beside it opens the menu so another item can be picked. Only one
 * item stays checked: clicking a menu item checks it, unchecks the rest, copies its caption, image
 * and tooltip onto btnMain and records its index. When persistence is on, that index is written
 * through Ustawienia on the parent form's FormClosed and read back in PrepareButton. The
 * ContextMenuStrip must be assigned before Load, because Load is where item handlers are wired and
 * the buttons are laid out.
 */
using magazyn.Commons.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace magazyn.Controls
{
    public partial class PopupButton : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Pixel width of btnPopup; btnMain gets the rest, e.g. a control 97 wide gives btnMain 82
        /// and puts btnPopup at x=82.
        /// </summary>
        const int POPUP_WIDTH = 15;
        private ContextMenuStrip m_contextMenuStrip;
        /// <summary>
        /// Stays -1 until an item is clicked in the menu; ctxMenuItem_Click sets it, and FormClosed
        /// saves nothing while it is -1.
        /// </summary>
        private int m_lastCheckedItemIndex = -1;
        private bool m_buttonTextAlwaysVisisble = false;
        private bool m_isTextVisible = true;
        private bool m_persistLastSelectedItem = true;
        private bool m_permitted = true;
        /// <summary>
        /// Last non-null image set through Image; UpdateButtonText puts it back on btnMain when the
        /// checked item has no image.
        /// </summary>
        private Image m_baseImage;

        public event EventHandler MainButtonClicked;
        public ContextMenuStrip ContextMenuStrip { get { return m_contextMenuStrip; } set { m_contextMenuStrip = value; } }
        public string ButtonText { get { return btnMain.Text; } set { btnMain.Text = value; } }
        public bool ButtonTextAlwaysVisisble { get { return m_buttonTextAlwaysVisisble; } set { m_buttonTextAlwaysVisisble = value; } }
        public Image Image { get { return btnMain.Image; } set { btnMain.Image = value; if (value != null) m_baseImage = value; } }
        public bool IsTextVisible { get { return m_isTextVisible; } set { m_isTextVisible = value; } }
        public bool PersistLastSelectedItem { get { return m_persistLastSelectedItem; } set { m_persistLastSelectedItem = value; } }
        public bool Permitted
        {
            get { return m_permitted; }
            // Once false, the control is disabled and the Enabled setter cannot turn it back on;
            // setting true again does not enable it by itself.
            set
            {
                m_permitted = value;
                if (!m_permitted) base.Enabled = false;
            }
        }
        public bool Enabled { get { return base.Enabled; } set { base.Enabled = value && Permitted; } }
        public PopupButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Items added after Load get the same click handler as the ones wired in
        /// AttachContextMenuHandlers.
        /// </summary>
        private void m_contextMenuStrip_ItemAdded(object sender, ToolStripItemEventArgs e)
        {
            e.Item.Click += ctxMenuItem_Click;
        }

        private void PopupButton_Load(object sender, EventArgs e)
        {
            // Attaching first also checks item 0 when nothing is checked; ResizeButtons then hides
            // btnPopup if the menu has fewer than two items.
            AttachContextMenuHandlers();
            ResizeButtons();
            if (m_contextMenuStrip != null)
            {
                m_contextMenuStrip.ItemAdded += m_contextMenuStrip_ItemAdded;
                m_contextMenuStrip.ItemRemoved += m_contextMenuStrip_ItemRemoved;
            }
            // If the control is not yet on a form at Load, no FormClosed handler is added and the
            // index is never saved.
            if (ParentForm != null)
            {
                ParentForm.FormClosed += ParentForm_FormClosed;
            }
        }

        private void ParentForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only an index chosen from the menu this session is written; one restored by
            // PrepareButton alone is not saved again.
            if (m_lastCheckedItemIndex != -1 && this.ParentForm != null)
            {
                SaveSetting("inx", m_lastCheckedItemIndex);
            }
        }

        private void m_contextMenuStrip_ItemRemoved(object sender, ToolStripItemEventArgs e)
        {
            e.Item.Click -= ctxMenuItem_Click;
        }

        /// <summary>
        /// Expects m_contextMenuStrip to be set. It translates the item texts, restores the saved
        /// index, and falls back to item 0 when nothing is checked. For example, a stored index
        /// past the end makes SetItemChecked uncheck every item, so item 0 gets checked.
        /// </summary>
        public void PrepareButton()
        {
            T.TranslateMenuStrip(m_contextMenuStrip.Items);

            int inx = LoadSetting("inx");
            if (inx != -1) SetItemChecked(inx);
            if (GetCheckedMenuItem() == null && m_contextMenuStrip.Items.Count > 0)
                ((ToolStripMenuItem)m_contextMenuStrip.Items[0]).Checked = true;
            UpdateButtonText();
            ResizeButtons();
        }

        public void SetDefaultItem(int inx)
        {
            // An index out of range is ignored; the button caption is not refreshed here.
            if (m_contextMenuStrip.Items.Count > inx && inx >= 0)
            {
                var item = GetCheckedMenuItem();
                if (item != null) item.Checked = false;
                (m_contextMenuStrip.Items[inx] as ToolStripMenuItem).Checked = true;
            }
        }

        private void UpdateButtonText()
        {
            ToolStripMenuItem item = GetCheckedMenuItem();

            if (item == null) return;

            // The caption changes only when IsTextVisible is true and ButtonTextAlwaysVisisble is
            // false. It prefers the item's ShortText, then its string Tag passed through T.R, then
            // the item's Text.
            if (IsTextVisible && !ButtonTextAlwaysVisisble)
            {
                if (item is LMToolStripMenuItem && !Str.IsEmpty(((LMToolStripMenuItem)item).ShortText))
                {
                    ButtonText = ((LMToolStripMenuItem)item).ShortText;
                }
                else if (item.Tag is string && !Str.IsEmpty((string)item.Tag))
                {
                    ButtonText = T.R((string)item.Tag);
                }
                else
                {
                    ButtonText = item.Text;
                }
            }

            if (item.Image != null)
            {
                // A clone gives btnMain its own Image object, separate from the menu item's.
                this.btnMain.Image = (Image)item.Image.Clone();
            }
            else if (m_baseImage != null)
            {
                this.btnMain.Image = m_baseImage;
            }

            // The tooltip always shows the full item text, even when a shorter caption is
            // displayed.
            toolTip1.SetToolTip(btnMain, item.Text);
        }

        public void ResizeButtons()
        {
            if (ShowPopup())
            {
                this.btnMain.Width = this.Width - POPUP_WIDTH;
                this.btnPopup.Left = this.btnMain.Right;
                this.btnPopup.Width = POPUP_WIDTH;

                this.btnPopup.Height = this.btnMain.Height = this.Height;
                this.btnPopup.Visible = true;
            }
            else
            {
                this.btnMain.Width = this.Width;
                this.btnMain.Height = this.Height;
                this.btnPopup.Visible = false;
            }
        }

        private bool ShowPopup()
        {
            // The arrow part appears only with two or more items; with one item btnMain fills the
            // whole control.
            if (m_contextMenuStrip != null && m_contextMenuStrip.Items.Count > 1)
                return true;
            else
                return false;
        }

        public void DetachContextMenuHandlers()
        {
            if (m_contextMenuStrip == null) return;
            // Removes the handler from every item, not only menu items, unlike
            // AttachContextMenuHandlers.
            foreach (var item in m_contextMenuStrip.Items)
            {
                ((ToolStripItem)item).Click -= ctxMenuItem_Click;
            }
        }

        public void AttachContextMenuHandlers()
        {
            if (m_contextMenuStrip == null) return;

            bool isExisitngChecked = false;
            // Only ToolStripMenuItem entries get the click handler and count as checked.
            foreach (ToolStripItem item in m_contextMenuStrip.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    if (((ToolStripMenuItem)item).Checked)
                        isExisitngChecked = true;

                    item.Click += ctxMenuItem_Click;
                }
            }

            if (!isExisitngChecked && m_contextMenuStrip.Items.Count > 0)
                ((ToolStripMenuItem)m_contextMenuStrip.Items[0]).Checked = true;
        }

        private ToolStripMenuItem GetCheckedMenuItem()
        {
            if (m_contextMenuStrip == null) return null;
            // Returns the first checked menu item, or null when there is no strip or nothing is
            // checked.
            foreach (ToolStripItem tmp in m_contextMenuStrip.Items)
            {
                if (tmp is ToolStripMenuItem && ((ToolStripMenuItem)tmp).Checked)
                    return tmp as ToolStripMenuItem;
            }
            return null;
        }

        internal void PerformClick()
        {
            btnMain.PerformClick();
        }

        public int GetCheckedItemIndex()
        {
            // The index counts all entries, separators included, so it matches SetItemChecked and
            // the stored setting.
            for (int i = 0; i < m_contextMenuStrip.Items.Count; i++)
            {
                if (m_contextMenuStrip.Items[i] is ToolStripMenuItem && ((ToolStripMenuItem)m_contextMenuStrip.Items[i]).Checked)
                {
                    return i;
                }
            }
            return -1;
        }

        public void SetItemChecked(int index)
        {
            for (int i = 0; i < m_contextMenuStrip.Items.Count; i++)
            {
                ToolStripMenuItem item = m_contextMenuStrip.Items[i] as ToolStripMenuItem;
                if (item == null) continue;
                // Any index that matches no menu item, such as -1, leaves every item unchecked.
                if (i == index)
                    item.Checked = true;
                else
                    item.Checked = false;
            }
        }

        /// <summary>
        /// ustaw domyślny item na menu na podstawie tagu (tag musi być typu RRM)
        /// </summary>
        /// <param name="type"></param>
        internal void SetDefaultItemWithTag(RRM type)
        {
            // The first item whose RRM Tag equals type is checked and the caption refreshed; with
            // no match, checks stay as they were.
            for (int i = 0; i < m_contextMenuStrip.Items.Count; i++)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)m_contextMenuStrip.Items[i];
                if (item.Tag is RRM && type == (RRM)item.Tag)
                {
                    SetItemChecked(i);
                    UpdateButtonText();
                    return;
                }
            }
        }

        private void PopupButton_SizeChanged(object sender, EventArgs e)
        {
            ResizeButtons();
        }

        private void btnPopup_Paint(object sender, PaintEventArgs e)
        {
            base.OnPaint(e);
            // Centres a small down arrow; for a 15x23 button the points are (4,10), (11,10) and
            // (7,14). It is drawn grey when the control is disabled.
            int halfwidth = this.btnPopup.Width / 2 - 3;
            int halfheigth = this.btnPopup.Height / 2 - 1;
            Brush brush = Enabled ? SystemBrushes.ControlText : SystemBrushes.ButtonShadow;
            Point[] pol = new Point[]{
                new Point(halfwidth, halfheigth),
                new Point(halfwidth + 7, halfheigth),
                new Point(halfwidth + 3, halfheigth + 4)
            };
            e.Graphics.FillPolygon(brush, pol);
        }

        private void btnMain_Click(object sender, EventArgs e)
        {
            if (m_contextMenuStrip != null)
            {
                // Clicking the main button fires the checked item's Click, which also runs
                // ctxMenuItem_Click. MainButtonClicked is raised only when there is no strip or
                // nothing is checked.
                foreach (ToolStripItem item in m_contextMenuStrip.Items)
                {
                    if (item is ToolStripMenuItem && ((ToolStripMenuItem)item).Checked)
                    {
                        item.PerformClick();
                        return;
                    }
                }
            }
            this.MainButtonClicked?.Invoke(this, EventArgs.Empty);
        }

        private void btnPopup_Click(object sender, EventArgs e)
        {
            // Opens the menu under btnMain's left edge.
            if (m_contextMenuStrip != null)
                m_contextMenuStrip.Show(this.btnMain, new Point(0, this.btnMain.Height));
        }

        private void ctxMenuItem_Click(object sender, EventArgs e)
        {
            if (m_contextMenuStrip == null) return;
            Trace.TraceInformation("Naciśnięto [" + (sender as ToolStripItem).Text + "]");

            // Makes the clicked item the only checked one and updates the caption from it.
            foreach (ToolStripItem tmp in m_contextMenuStrip.Items)
            {
                if (tmp is ToolStripMenuItem)
                {
                    if (tmp == sender)
                    {
                        ((ToolStripMenuItem)tmp).Checked = true;
                        UpdateButtonText();
                    }
                    else
                    {
                        ((ToolStripMenuItem)tmp).Checked = false;
                    }
                }
            }
            m_lastCheckedItemIndex = GetCheckedItemIndex();
        }

        private int LoadSetting(string name)
        {
            if (!PersistLastSelectedItem) return -1;
            // Returns -1 when persistence is off or no value is stored, and PrepareButton then
            // skips the restore.
            return magazyn.Ustawienia.ReadInt(GetFullSettingName(name), -1);
        }

        private void SaveSetting(string name, int val)
        {
            if (!PersistLastSelectedItem) return;
            magazyn.Ustawienia.ZapiszUstawienie(val.ToString(), GetFullSettingName(name));
        }

        private string GetFullSettingName(string name)
        {
            // On a SelvaRioDocForm the key is form name, document type ShortName, control name and
            // setting name. Elsewhere it is form name and setting name, without the control name.
            // The key is cut to 100 characters.
            if (this.ParentForm is Forms.Base.SelvaRioDocForm)
            {
                name = this.ParentForm.Name + "."
                    + magazyn.Logika.Managers.DocumentTypeManager.Instance[(this.ParentForm as Forms.Base.SelvaRioDocForm).DocumentID.Type].ShortName + "."
                    + this.Name + "." + name;
            }
            else
            {
                name = this.ParentForm.Name + "." + name;
            }
            return name.TrimLength(100);
        }
    }
}
