/*
 * Pairs a typed value with a display label for list controls. ToString returns Label, so a control
 * that shows items through ToString shows the label, and a null Label yields null.
 */
using System.Windows.Forms;

namespace magazyn.Commons.DataStructures
{
    public class ComboBoxItem<T>
    {
        private string m_label;
        public string Label
        {
            get { return m_label; }
            set { m_label = value; }
        }

        private T m_value;
        public T Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public ComboBoxItem(T value, string label)
        {
            m_value = value;
            m_label = label;
        }

        /// <summary>
        /// Returns the same instance, so a property lookup by name can yield the whole item.
        /// </summary>
        public ComboBoxItem<T> Self { get { return this; } }

        public override string ToString()
        {
            return Label;
        }
    }
}
