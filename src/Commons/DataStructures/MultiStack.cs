/*
 * A Stack of T that can also push a whole sequence at once.
 */
using System.Collections;
using System.Collections.Generic;

namespace magazyn.Commons.DataStructures
{
    internal class MultiStack<T> : Stack<T>
    {
        public bool IsEmpty { get { return Count == 0; } }

        public MultiStack(IEnumerable items)
        {
            Push(items);
        }

        public void Push(IEnumerable items)
        {
            // Pushes in enumeration order, so the last item ends on top; each element is cast to
            // T, so a wrong type throws.
            foreach (T item in items)
                base.Push(item);
        }
    }
}
