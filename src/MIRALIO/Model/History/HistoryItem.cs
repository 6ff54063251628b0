/*
 * Records one undoable step, in one of two kinds. A Single entry holds clones of the affected
 * items and the operation applied to them. A Multiple entry groups other entries that are undone
 * and redone together. For Changed operations the history manager fills ItemsBeforeChange later,
 * and only the constructor taking an index sets ItemIndexes. Dispose releases every item and child
 * the entry holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using magazyn.MIRALIO.Model.Items;

namespace magazyn.MIRALIO.Model.History
{
    /// <summary>
    /// Single entries use Items, while Multiple entries use HistoryItems and leave Items null.
    /// </summary>
    public enum HistoryItemKinds
    {
        Single,
        Multiple
    }

    public class HistoryItem : IDisposable
    {
        private List<MIRALIOItemBase> m_items;
        /// <summary>
        /// Earlier states of the changed items, added in the same order as Items; the manager's
        /// preparation step fills this only for Changed operations.
        /// </summary>
        private List<MIRALIOItemBase> m_itemsBeforeChange;

        private List<HistoryItem> m_historyItems;

        private HistoryOperations m_operation = HistoryOperations.None;
        /// <summary>
        /// Maps an item clone, not the item passed in, to a position; only the three-argument
        /// constructor adds an entry.
        /// </summary>
        private Dictionary<MIRALIOItemBase, int> m_itemIndexes = new Dictionary<MIRALIOItemBase, int>();

        public HistoryOperations Operation
        {
            get { return m_operation; }
            set { m_operation = value; }
        }
        public Dictionary<MIRALIOItemBase, int> ItemIndexes
        {
            get { return m_itemIndexes; }
            set { m_itemIndexes = value; }
        }
        public List<MIRALIOItemBase> Items
        {
            get { return m_items; }
            set { m_items = value; }
        }
        public List<MIRALIOItemBase> ItemsBeforeChange
        {
            get { return m_itemsBeforeChange; }
            set { m_itemsBeforeChange = value; }
        }
        public List<HistoryItem> HistoryItems
        {
            get { return m_historyItems; }
            set { m_historyItems = value; }
        }

        private HistoryItemKinds m_historyItemKind;
        public HistoryItemKinds HistoryItemKind
        {
            get { return m_historyItemKind; }
            set { m_historyItemKind = value; }
        }

        public HistoryItem(MIRALIOItemBase item, HistoryOperations oper)
            : this(new List<MIRALIOItemBase>(new MIRALIOItemBase[] { item }), oper)
        {
        }
        /// <summary>
        /// Stores a clone of each item rather than the passed items themselves; an empty list
        /// yields an entry with no items.
        /// </summary>
        public HistoryItem(List<MIRALIOItemBase> items, HistoryOperations oper)
        {
            m_historyItemKind = HistoryItemKinds.Single;
            m_operation = oper;
            Items = new List<MIRALIOItemBase>();
            foreach (MIRALIOItemBase vi in items)
            {
                Items.Add((MIRALIOItemBase)vi.Clone());
            }
        }
        /// <summary>
        /// Keeps the given list without copying it, and the operation stays None; the children are
        /// disposed with this entry.
        /// </summary>
        public HistoryItem(List<HistoryItem> list)
        {
            m_historyItemKind = HistoryItemKinds.Multiple;
            m_historyItems = list;
        }
        public HistoryItem(MIRALIOItemBase item, int index, HistoryOperations oper)
            : this(new List<MIRALIOItemBase>(new MIRALIOItemBase[] { item }), oper)
        {
            // Keyed by the clone made in the chained constructor, so a lookup must use the object
            // from Items, not the original item.
            m_itemIndexes[m_items[0]] = index;
        }

        /// <summary>
        /// Builds a debug string such as "S Created Items (a, b)" for a Single entry, trimming the
        /// trailing separator. A Multiple entry gives "M " followed by each child on its own
        /// tab-indented line.
        /// </summary>
        public override string ToString()
        {
            string ret = "";
            if (m_historyItemKind == HistoryItemKinds.Single)
            {
                ret += "S ";
                switch (m_operation)
                {
                    case HistoryOperations.BringToBack:
                        ret += "BringToBack";
                        break;
                    case HistoryOperations.BringToTop:
                        ret += "BringToTop";
                        break;
                    case HistoryOperations.Changed:
                        ret += "Changed";
                        break;
                    case HistoryOperations.ConcatCreated:
                        ret += "ConcatCreated";
                        break;
                    case HistoryOperations.ConcatDeleted:
                        ret += "ConcatDeleted";
                        break;
                    case HistoryOperations.Created:
                        ret += "Created";
                        break;
                    case HistoryOperations.Deleted:
                        ret += "Deleted";
                        break;
                    case HistoryOperations.Deserialized:
                        ret += "Deserialized";
                        break;
                    case HistoryOperations.None:
                        ret += "None";
                        break;
                }
                if (m_items != null)
                {
                    string str = "";
                    foreach (MIRALIOItemBase b in m_items)
                    {
                        str += b.ToString() + ", ";
                    }
                    ret += " Items (" + str.Trim(new char[] { ' ', ',' }) + ")";
                }
            }
            else
            {
                ret += "M ";
                foreach (HistoryItem h in m_historyItems)
                {
                    ret += "\n\t" + h.ToString();
                }
            }
            return ret;
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes the cloned items, the child entries (recursively) and the before-change states,
        /// since this entry holds all of them.
        /// </summary>
        public void Dispose()
        {
            if (m_items != null)
            {
                foreach (MIRALIOItemBase vi in m_items)
                    vi.Dispose();
            }
            if (m_historyItems != null)
            {
                foreach (HistoryItem hi in m_historyItems)
                    hi.Dispose();
            }
            if (m_itemsBeforeChange != null)
            {
                foreach (MIRALIOItemBase vi in m_itemsBeforeChange)
                    vi.Dispose();
            }
        }

        #endregion
    }
}
