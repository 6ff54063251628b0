/*
 * A small focus-less control that draws a combo-box style arrow button with ControlPaint. A left
 * press draws it pushed until any mouse button is released, and a disabled control draws it
 * inactive. Its width follows the system vertical scrollbar width, so it matches a standard
 * drop-down arrow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn.HintTextBoxNS.UI
{
    /// <summary>
    /// Przycisk ze strzałką rozwijania listy (jak w ComboBox) obok pola tekstowego.
    /// </summary>
    public class DropDownButton : Control
    {
        private bool m_pressed;

        public DropDownButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            // Not selectable, so clicking the arrow leaves focus in the neighbouring text box.
            SetStyle(ControlStyles.Selectable, false);
            Width = SystemInformation.VerticalScrollBarWidth;
            Cursor = Cursors.Arrow;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ButtonState state = !Enabled ? ButtonState.Inactive : (m_pressed ? ButtonState.Pushed : ButtonState.Normal);
            ControlPaint.DrawComboButton(e.Graphics, ClientRectangle, state);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            m_pressed = true;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Released for any mouse button, so the button never stays drawn as pushed.
            m_pressed = false;
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }
    }
}
