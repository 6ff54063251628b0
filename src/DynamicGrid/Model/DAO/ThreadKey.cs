using System;

namespace magazyn.DynamicGrid.Model.DAO
{
    /// <summary>
    /// Klucz, który unikalnie identyfikuje dany wątek.
    /// </summary>
    public class ThreadKey
    {
        /// <summary>
        /// Liczba losowa wykorzystana przy generowaniu kluczy.
        /// </summary>
        private static Random rand = new Random();

        /// <summary>
        /// Klucz.
        /// </summary>
        private String m_key;
        /// <summary>
        /// Pobiera klucz.
        /// </summary>
        public string Key
        {
            // This is null for ThreadKey.Empty and for any key created with the public
            // constructor. Only Generate assigns a value.
            get { return this.m_key; }
        }
        /// <summary>
        /// Pusty klucz.
        /// </summary>
        public static ThreadKey Empty = new ThreadKey();
        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        public ThreadKey()
        {
        }
        /// <summary>
        /// Porównuje dwa klucze.
        /// </summary>
        /// <param name="key">Klucz do porównania.</param>
        /// <returns>Wartość logiczna określająca czy klucze są identyczne.</returns>
        public Boolean Compare(ThreadKey key)
        {
            // This throws when the argument is null. Two keys that were not generated, including
            // Empty, compare as equal because both are null.
            return this.m_key == key.Key;
        }
        /// <summary>
        /// Generuje nowy unikalny klucz.
        /// </summary>
        /// <returns>Obiekt typu ThreadKey oznaczający nowy klucz.</returns>
        public static ThreadKey Generate()
        {
            ThreadKey tk = new ThreadKey();
            // Combining ticks with a random fraction makes two keys generated within the same
            // clock tick still differ in practice. The shared static Random is not synchronized,
            // so concurrent calls from several threads are not guarded.
            tk.m_key = DateTime.Now.Ticks.ToString() + "_" + rand.NextDouble().ToString();
            return tk;
        }
    }
}
