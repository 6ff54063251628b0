/*
 * Two event-argument classes, each carrying one MIRALIOItemBase that is set by the constructor and
 * can be replaced through the Item setter. They differ only in type, which lets handlers tell an
 * added item from a selection change.
 */
using System;
using magazyn.MIRALIO.Model.Items;

namespace magazyn.MIRALIO.UI.Controls
{
    public class ItemAddedEventArgs : EventArgs
    {
        // items
        private MIRALIOItemBase m_item = null;
        public MIRALIOItemBase Item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        public ItemAddedEventArgs(MIRALIOItemBase item)
        {
            m_item = item;
        }
    }
    public class SelectionChangedEventArgs : EventArgs
    {
        // items
        private MIRALIOItemBase m_item = null;
        public MIRALIOItemBase Item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        public SelectionChangedEventArgs(MIRALIOItemBase item)
        {
            m_item = item;
        }
    }
}
