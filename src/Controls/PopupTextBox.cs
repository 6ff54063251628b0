/*
 * Shows a compact multiline text box with a drop-down button that opens a larger, editable copy of
 * its text in a popup. Opening the popup copies textBox's text into bigTextBox. Each edit there is
 * copied straight back to textBox and can make the popup taller, up to the screen's working height
 * minus 100 pixels. Binding reads and writes textBox.Text through the control itself, acting as
 * its own custom binder.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.Binding;
using System.ComponentModel;
using magazyn.Controls.DateSelectors.WeekBasedDateControl;

namespace magazyn.Controls
{
    public partial class PopupTextBox : UserControl, LMBindable, LMCustomBinder
    {
        private CustomToolStripDropDown dropDown = new CustomToolStripDropDown();
        TextBox bigTextBox;
        ToolStripTextBox toolStripTxt;
        ToolStripControlHost hostBigTextBox;

        #region Properties

        public LMCustomBinder CustomBinder { get { return this; } set { } }
        public bool Mandatory { get; set; }
        public BindingModes BindingMode { get; set; }
        public bool BindIfNotEnabled { get; set; }
        public string[] Lines { get { return this.textBox.Lines; } set { this.textBox.Lines = value; } }
        public ScrollBars ScrollBars { get { return this.textBox.ScrollBars; } set { this.textBox.ScrollBars = value; } }
        /// <summary>
        /// Applies to both boxes, so the popup cannot edit a read-only value either.
        /// </summary>
        public bool ReadOnly { get { return this.textBox.ReadOnly; } set { this.bigTextBox.ReadOnly = this.textBox.ReadOnly = value; } }
        public string Text { get { return this.textBox.Text; } set { this.textBox.Text = value; } }
        public int MaxLength { get { return this.textBox.MaxLength; } set { this.textBox.MaxLength = value; } }

        #endregion

        public PopupTextBox()
        {
            InitializeComponent();
            toolStripTxt = new ToolStripTextBox();
            // This width comes from the size at construction; each opening resets the host to
            // textBox's width.
            bigTextBox = new TextBox() { Margin = new Padding(0), Multiline = true, ScrollBars = ScrollBars.Both, Width = this.Width };
            bigTextBox.TextChanged += BigTextBox_TextChanged;
            hostBigTextBox = new ToolStripControlHost(bigTextBox) { AutoSize = false };
            dropDown.Items.Add(hostBigTextBox);
        }

        private void BigTextBox_TextChanged(object sender, EventArgs e)
        {
            // Sync runs one way: each change in the popup overwrites textBox, and textBox edits
            // reach bigTextBox only at the next opening.
            textBox.Text = bigTextBox.Text;
            this.UpdateSize();
        }

        private void btnDropDown_Paint(object sender, PaintEventArgs e)
        {
            base.OnPaint(e);
            int halfwidth = this.btnDropDown.Width / 2 - 3;
            int halfheigth = this.btnDropDown.Height / 2 - 1;
            Brush brush = this.Enabled ? SystemBrushes.ControlText : SystemBrushes.ButtonShadow;
            Point[] pol = new Point[]{
                new Point(halfwidth, halfheigth),
                new Point(halfwidth + 7, halfheigth),
                new Point(halfwidth + 3, halfheigth + 4)
            };
            e.Graphics.FillPolygon(brush, pol);
        }

        private void btnDropDown_Click(object sender, EventArgs e)
        {
            this.hostBigTextBox.Width = this.textBox.Width;
            // The popup starts at three times the control height, e.g. 25 gives 75, before
            // UpdateSize can make it taller.
            this.hostBigTextBox.Height = this.Height * 3;
            this.bigTextBox.Text = this.textBox.Text;
            this.dropDown.Show(this, 0, this.Height);
            this.UpdateSize();
        }

        private void UpdateSize()
        {
            // Only grows, never shrinks, and is capped at the working area height minus 100.
            if (this.bigTextBox.Height < this.bigTextBox.PreferredSize.Height)
            {
                this.bigTextBox.Height = Math.Min(this.bigTextBox.PreferredSize.Height, Screen.FromControl(this).WorkingArea.Height - 100);
            }
        }

        /// <summary>
        /// Raised for keystrokes in the inner textBox, with that text box passed as sender.
        /// </summary>
        public event KeyPressEventHandler KeyPress;

        public void SetCustomBindingValue(Control ctrl, object obj)
        {
            // Null and DBNull clear the text.
            textBox.Text = (obj == null || obj is DBNull) ? "" : (obj.ToString() ?? "");
        }

        public object GetCustomBindingValue(Control ctrl)
        {
            return textBox.Text;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPress != null)
                KeyPress(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
