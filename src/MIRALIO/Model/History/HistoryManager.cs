/*
 * Keeps an undo/redo history as a linked list with a cursor that points at the last applied entry,
 * or is null when everything has been undone. New entries are first prepared against a per-Id
 * table of last known item states. They are then placed after the cursor, which discards any redo
 * tail, and the list is trimmed from the front to MaxLength. GetPrevious and GetNext move the
 * cursor, and each move or addition raises the changed event. Entries added between the Begin and
 * End multiple-operation calls are committed as one grouped entry.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using magazyn.MIRALIO.Model.Items;

namespace magazyn.MIRALIO.Model.History
{
    public class HistoryManager : IDisposable
    {
        private LinkedList<HistoryItem> m_history = new LinkedList<HistoryItem>();

        /// <summary>
        /// When the history grows past this count, the oldest entries are dropped; zero or a
        /// negative value disables the limit.
        /// </summary>
        private int m_maxLength = 100;
        public int MaxLength
        {
            get { return m_maxLength; }
            set { m_maxLength = value; }
        }

        private bool m_isMultipleHistoryOperation = false;
        private List<HistoryItem> m_multipleHistoryOperations;

        /// <summary>
        /// Latest clone of each item, keyed by Id. Created and Deserialized entries seed it, and it
        /// supplies the before-change state for Changed entries.
        /// </summary>
        private Dictionary<string, MIRALIOItemBase> m_lastValueItems = new Dictionary<string, MIRALIOItemBase>();

        public event EventHandler<HistoryChangedEventArgs> HistoryChangedEventHandler;

        public void AddHistoryItem(HistoryItem hi)
        {
            // While suspended, the entry is disposed and dropped, even inside a multiple
            // operation, because this check comes first.
            if (m_isSuspended)
            {
                hi.Dispose();
                return;
            }

            if (m_isMultipleHistoryOperation)
            {
                // Collected entries are not prepared here; that happens when the grouped entry is
                // added at the end of the operation.
                m_multipleHistoryOperations.Add(hi);
            }
            else
            {
                if (hi.HistoryItemKind == HistoryItemKinds.Single)
                {
                    PrepareHistoryItem(hi);
                }
                else
                {
                    foreach (HistoryItem h in hi.HistoryItems)
                    {
                        PrepareHistoryItem(h);
                    }
                }
                // Appends when the cursor is at the end; this includes the empty history, where
                // both the cursor and Last are null.
                if (m_current == null && m_history.Count == 0 || m_current == m_history.Last)
                {
                    m_history.AddLast(hi);
                    m_current = m_history.Last;
                }
                else
                {
                    // After undos the cursor sits inside the history, so the new entry goes right
                    // after it and every later entry (the abandoned redo path) is disposed and
                    // removed.
                    if (m_current != null)
                    {
                        m_history.AddAfter(m_current, hi);
                        m_current = m_current.Next;
                        while (m_history.Last != m_current)
                        {
                            m_history.Last.Value.Dispose();
                            m_history.RemoveLast();
                        }
                    }
                    else
                    {
                        // Everything was undone, so the new entry becomes first and all existing
                        // entries are discarded.
                        m_history.AddFirst(hi);
                        m_current = m_history.First;
                        while (m_history.Last != m_current)
                        {
                            m_history.Last.Value.Dispose();
                            m_history.RemoveLast();
                        }
                    }
                }
                // Example: with MaxLength 100 and 101 entries, the oldest is disposed and removed.
                // The cursor is on the newest entry, so it survives as long as MaxLength is at
                // least one.
                while (MaxLength > 0 && m_history.Count > MaxLength)
                {
                    m_history.First.Value.Dispose();
                    m_history.RemoveFirst();
                }
                OnHistoryChanged();
            }
        }
        /// <summary>
        /// For Changed entries, hands each item's stored state to ItemsBeforeChange and stores a
        /// fresh clone as the new last state. It throws if the item never appeared in a Created or
        /// Deserialized entry. Created and Deserialized entries replace the stored state and
        /// dispose the old one.
        /// </summary>
        private void PrepareHistoryItem(HistoryItem hi)
        {
            if (hi.Operation == HistoryOperations.Changed)
            {
                foreach (MIRALIOItemBase vi in hi.Items)
                {
                    if (!m_lastValueItems.ContainsKey(vi.Id))
                        throw new Exception("No Item with ID (" + vi.Id + ") in collection LastValueItems!");

                    if (hi.ItemsBeforeChange == null) hi.ItemsBeforeChange = new List<MIRALIOItemBase>();
                    hi.ItemsBeforeChange.Add(m_lastValueItems[vi.Id]);
                    m_lastValueItems[vi.Id] = (MIRALIOItemBase)vi.Clone();
                }
            }
            if (hi.Operation == HistoryOperations.Created ||
                hi.Operation == HistoryOperations.Deserialized)
            {
                foreach (MIRALIOItemBase vi in hi.Items)
                {
                    if (m_lastValueItems.ContainsKey(vi.Id)) m_lastValueItems[vi.Id].Dispose();
                    m_lastValueItems[vi.Id] = (MIRALIOItemBase)vi.Clone();
                }
            }
        }
        public void BeginMultipleHistoryOperation()
        {
            m_isMultipleHistoryOperation = true;
            m_multipleHistoryOperations = new List<HistoryItem>();
        }
        public void EndMultipleHistoryOperation()
        {
            m_isMultipleHistoryOperation = false;
            // An operation with no collected entries adds nothing and raises no event.
            if (m_multipleHistoryOperations != null && m_multipleHistoryOperations.Count > 0)
                AddHistoryItem(new HistoryItem(m_multipleHistoryOperations));
            m_multipleHistoryOperations = null;
        }

        private LinkedListNode<HistoryItem> m_current;

        /// <summary>
        /// Undo step: returns the entry to reverse and moves the cursor back one; returns null when
        /// nothing is left to undo.
        /// </summary>
        public HistoryItem GetPrevious()
        {
            if (m_current == null) return null;
            HistoryItem ret = m_current.Value;
            m_current = m_current.Previous;
            OnHistoryChanged();
            return ret;
        }
        /// <summary>
        /// Searches backwards from the cursor, checking the children of grouped entries from last
        /// to first. It returns the first stored clone with the same Id, which is the item's latest
        /// recorded state at or before the cursor. That object still belongs to its entry.
        /// </summary>
        public MIRALIOItemBase GetPreviousValue(MIRALIOItemBase item)
        {
            LinkedListNode<HistoryItem> current = m_current;
            while (current != null)
            {
                if (current.Value.HistoryItemKind == HistoryItemKinds.Multiple)
                {
                    for (int i = current.Value.HistoryItems.Count - 1; i >= 0; i--)
                    {
                        foreach (MIRALIOItemBase vi in current.Value.HistoryItems[i].Items)
                        {
                            if (vi.Id == item.Id) return vi;
                        }
                    }
                }
                else
                {
                    foreach (MIRALIOItemBase vi in current.Value.Items)
                    {
                        if (vi.Id == item.Id) return vi;
                    }
                }
                current = current.Previous;
            }
            return null;
        }
        /// <summary>
        /// Redo step: from the fully undone state it moves to the first entry, otherwise one
        /// forward. It returns the entry now under the cursor, or null at the end.
        /// </summary>
        public HistoryItem GetNext()
        {
            if (m_current == null && m_history.Count > 0)
            {
                m_current = m_history.First;
                OnHistoryChanged();
                return m_current.Value;
            }
            if (m_current == null || m_current == m_history.Last) return null;
            m_current = m_current.Next;
            OnHistoryChanged();
            return m_current.Value;
        }

        public HistoryItem GetCurrentHistoryItem()
        {
            if (m_current != null) return m_current.Value;
            return null;
        }

        private bool m_isSuspended;

        public bool IsSuspended
        {
            get { return m_isSuspended; }
        }
        public void Suspend()
        {
            m_isSuspended = true;
        }
        public void Resume()
        {
            m_isSuspended = false;
        }

        public void PrintHistory()
        {
            int i = 0;
            foreach (HistoryItem hi in m_history)
            {
                if (m_current != null && hi == m_current.Value) Trace.Write("*");
                Trace.WriteLine("H(" + (i++) + "): " + hi);
            }
        }

        /// <summary>
        /// Example: with entries A and B and the cursor on A, undo and redo are both true. A cursor
        /// on a grouped entry with a Deserialized child disables undo.
        /// </summary>
        private void OnHistoryChanged()
        {
            if (HistoryChangedEventHandler != null)
            {
                bool canUndo = false;
                bool canRedo = false;
                if (m_current != null) canUndo = true;
                if (m_current != null && m_current != m_history.Last) canRedo = true;
                if (m_current == null && m_history != null && m_history.Count > 0) canRedo = true;
                if (canUndo)
                {
                    if (m_current.Value.HistoryItemKind == HistoryItemKinds.Multiple)
                    {
                        foreach (HistoryItem vi in m_current.Value.HistoryItems)
                        {
                            if (vi.Operation == HistoryOperations.Deserialized) canUndo = false;
                        }
                    }
                }
                HistoryChangedEventHandler(this, new HistoryChangedEventArgs(canUndo, canRedo));
            }
        }
        /// <summary>
        /// Disposes every entry, resets the cursor to the empty state and raises the changed event,
        /// which Dispose therefore also triggers.
        /// </summary>
        public void Clear()
        {
            foreach (HistoryItem hi in m_history)
                hi.Dispose();
            // The clones are disposed and the dictionary is emptied so no disposed value is reused.
            foreach (MIRALIOItemBase vi in m_lastValueItems.Values)
            {
                if (vi != null) vi.Dispose();
            }
            m_lastValueItems.Clear();
            m_history.Clear();
            m_current = null;
            OnHistoryChanged();
        }

        #region IDisposable Members

        public void Dispose()
        {
            Clear();
        }

        #endregion
    }
}
