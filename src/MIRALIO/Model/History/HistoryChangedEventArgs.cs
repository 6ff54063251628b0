/*
 * Event data with two flags telling subscribers whether undo and redo are currently possible; the
 * constructor sets both, and both stay settable.
 */
using System;

namespace magazyn.MIRALIO.Model.History
{
    public class HistoryChangedEventArgs : EventArgs
    {
        private bool m_canUndo;
        public bool CanUndo
        {
            get { return m_canUndo; }
            set { m_canUndo = value; }
        }
        private bool m_canRedo;
        public bool CanRedo
        {
            get { return m_canRedo; }
            set { m_canRedo = value; }
        }

        public HistoryChangedEventArgs(bool canUndo, bool canRedo)
        {
            m_canUndo = canUndo;
            m_canRedo = canRedo;
        }
    }
}
