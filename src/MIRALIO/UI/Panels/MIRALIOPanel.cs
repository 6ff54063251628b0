/*
 * A double-buffered WinForms panel for use directly inside a UserControl. On left or right mouse
 * clicks it takes keyboard focus without disturbing the parent's scroll position. It passes each
 * raw key-down message to a settable handler. Arrow keys are declared input keys, so they arrive
 * as key-down messages instead of moving focus. Every message still reaches the base WndProc
 * afterwards.
 */
using System;
using System.Windows.Forms;

namespace magazyn.MIRALIO.UI.Panels
{
    /// <summary>
    /// Nie oszukujmy się, kod jest śmieszny - tworzony na szybko w ramach pewnego pomysłu.
    /// W sumie Panel nie powinien odpowiadać za otrzymywanie wiadomości i informowania o tym - powinien jedynie otrzymywać listę kontrolek i zapewniać przewijanie pomiędzy nimi.
    /// </summary>
    class MIRALIOPanel : System.Windows.Forms.Panel
    {
        #region Pola

        private EventHandler<KeyDownMessageEventArgs> m_onKeyDownEventHandler;

        public EventHandler<KeyDownMessageEventArgs> OnKeyDownEventHandler
        {
            get { return m_onKeyDownEventHandler; }
            set { m_onKeyDownEventHandler = value; }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public MIRALIOPanel()
        {
            this.DoubleBuffered = true;
        }

        #endregion

        #region Wiadomości

        protected const int WM_KEYUP = 257;
        protected const int WM_RBUTTONDOWN = 516;
        protected const int WM_LBUTTONDOWN = 513;
        protected const int WM_KEYDOWN = 256;
        protected const int WM_CHAR = 258;

        #endregion

        #region Klawisze

        public const int VK_DELETE = 46;
        public const int VK_DOWN = 40;
        public const int VK_UP = 38;
        public const int VK_LEFT = 37;
        public const int VK_RIGHT = 39;

        #endregion
       
        protected override void WndProc(ref Message m)
        {
            // Focus handling and key forwarding run only when the parent is a UserControl; with
            // any other parent, messages go straight to the base.
            if (this.Parent is UserControl)
            {
                UserControl parent = (UserControl)this.Parent;

                if ((m.Msg == WM_LBUTTONDOWN) || (m.Msg == WM_RBUTTONDOWN))
                {
                    // Focusing a child of a scrollable control can scroll that child into view.
                    // Saving and restoring both scroll values keeps the view where the user
                    // clicked.
                    int oldScreenVSPos = parent.VerticalScroll.Value;
                    int oldScreenHSPos = parent.HorizontalScroll.Value;

                    this.Focus();

                    parent.VerticalScroll.Value = oldScreenVSPos;
                    parent.HorizontalScroll.Value = oldScreenHSPos;
                }
                
                // The handler gets the unprocessed Message, whose WParam holds the virtual key
                // code matched by the VK constants, before the base handles it.
                if( (m.Msg == WM_KEYDOWN) && m_onKeyDownEventHandler != null)
                {
                    m_onKeyDownEventHandler(this, new KeyDownMessageEventArgs(m));
                }
            }

            base.WndProc(ref m);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Without this, the four arrow keys would be used for focus navigation and would not
            // reach the key-down forwarding above.
            if (keyData == Keys.Down || keyData == Keys.Up || keyData == Keys.Left || keyData == Keys.Right)
                return true;

            return base.IsInputKey(keyData);
        }
    }

    public class KeyDownMessageEventArgs : EventArgs
    {
        private Message m_message;

        public Message Message
        {
            get { return m_message; }
            set { m_message = value; }
        }

        public KeyDownMessageEventArgs( Message msg )
        {
            m_message = msg;
        }

    }

}
