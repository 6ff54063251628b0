/*
 * A set kept as the keys of a Dictionary whose values are always true; Contains, Remove and Count
 * map straight to the dictionary.
 */
using System;
using System.Collections.Generic;

namespace magazyn.Commons.DataStructures
{
    internal class Set<T>
    {
        private Dictionary<T, bool> m_map = new Dictionary<T, bool>();

        public int Count
        {
            get { return m_map.Count; }
        }

        public void Add(T item)
        {
            // Indexer assignment overwrites an existing key, so adding a duplicate leaves Count
            // unchanged.
            m_map[item] = true;
        }

        public List<T> ToList()
        {
            return new List<T>(ToArray());
        }

        public T[] ToArray()
        {
            // Copies keys in the dictionary's enumeration order; ToList builds its list from this
            // array.
            T[] arr = new T[m_map.Count];
            m_map.Keys.CopyTo(arr, 0);
            return arr;
        }

        internal void AddRange(List<T> items)
        {
            foreach (var item in items)
                Add(item);
        }

        public bool Contains(T i)
        {
            return m_map.ContainsKey(i);
        }

        public void Remove(T item)
        {
            m_map.Remove(item);
        }
    }
}
