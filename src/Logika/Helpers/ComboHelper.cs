using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace magazyn.Logika.Helpers
{
    /// <summary>
    /// Reading and selecting combo box values, whatever the items are: ComboItem, ComboItem&lt;T&gt;,
    /// rows of a bound DataTable (ValueMember) or plain values.
    /// </summary>
    public class ComboHelper
    {
        /// <summary>
        /// Fills the combo with one item per enum value; the value of an item is the enum value as
        /// int, the text is its description (or name) translated. Values in excluded are left out.
        /// </summary>
        public static void BindFromEnum(ComboBox combo, Type enumType, params object[] excluded)
        {
            List<ComboItem> lst = new List<ComboItem>();
            List<int> skip = new List<int>();
            if (excluded != null)
            {
                foreach (object o in excluded)
                    skip.Add(Convert.ToInt32(o));
            }

            foreach (object oEnumValue in Enum.GetValues(enumType))
            {
                int value = Convert.ToInt32(oEnumValue);
                if (skip.Contains(value))
                    continue;

                string text = Enum.GetName(enumType, oEnumValue);
                var attr = enumType.GetMember(oEnumValue.ToString())[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attr != null && attr.Length > 0 && !String.IsNullOrEmpty((attr[0] as DescriptionAttribute).Description))
                    text = (attr[0] as DescriptionAttribute).Description;

                lst.Add(new ComboItem(T.R(text), value));
            }

            combo.DataSource = lst;
            combo.DisplayMember = "Text";
            combo.ValueMember = "Value";
        }

        /// <summary>
        /// The value of the given item: ComboItem.Value, ComboItem&lt;T&gt;.Value, the ValueMember
        /// column/property of a bound item, or the item itself.
        /// </summary>
        private static object GetItemValue(ComboBox combo, object item)
        {
            if (item == null)
                return null;

            if (item is ComboItem)
                return ((ComboItem)item).Value;

            Type type = item.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ComboItem<>))
                return type.GetProperty("Value").GetValue(item, null);

            if (!String.IsNullOrEmpty(combo.ValueMember))
            {
                if (item is DataRowView)
                {
                    DataRowView row = (DataRowView)item;
                    if (row.Row.Table.Columns.Contains(combo.ValueMember))
                        return row[combo.ValueMember];
                }
                else
                {
                    PropertyDescriptor prop = TypeDescriptor.GetProperties(item).Find(combo.ValueMember, true);
                    if (prop != null)
                        return prop.GetValue(item);
                }
            }

            return item;
        }

        /// <summary>
        /// The selected value as int; -1 when nothing is selected or the value is not a number.
        /// </summary>
        public static int GetSelectedValueInt(ComboBox combo)
        {
            object value = combo.SelectedIndex < 0 ? null : GetItemValue(combo, combo.SelectedItem);
            if (value == null || value is DBNull)
                return -1;

            if (value is int)
                return (int)value;

            if (value is Enum || value is short || value is long || value is byte || value is decimal)
                return Convert.ToInt32(value);

            int result;
            if (int.TryParse(value.ToString(), out result))
                return result;

            return -1;
        }

        /// <summary>
        /// The selected value converted to T; default(T) when nothing is selected.
        /// </summary>
        public static T GetSelectedComboItemValue<T>(ComboBox combo)
        {
            object value = combo.SelectedIndex < 0 ? null : GetItemValue(combo, combo.SelectedItem);
            if (value == null || value is DBNull)
                return default(T);

            if (value is T)
                return (T)value;

            return (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// Selects the first item whose value equals the given one (compared as text, so an int
        /// item matches "5"). False, and the selection unchanged, when no item has it.
        /// </summary>
        public static bool SelectItemWithValue(ComboBox combo, object value)
        {
            if (value == null)
                return false;

            string sValue = value is Enum ? Convert.ToInt32(value).ToString() : value.ToString();
            for (int i = 0; i < combo.Items.Count; i++)
            {
                object itemValue = GetItemValue(combo, combo.Items[i]);
                if (itemValue == null)
                    continue;

                string sItem = itemValue is Enum ? Convert.ToInt32(itemValue).ToString() : itemValue.ToString();
                if (sItem == sValue)
                {
                    combo.SelectedIndex = i;
                    return true;
                }
            }

            return false;
        }

        public static bool SelectItemWithValue(ComboBox combo, int value)
        {
            return SelectItemWithValue(combo, (object)value);
        }

        public static bool SelectItemWithValue(ComboBox combo, string value)
        {
            return SelectItemWithValue(combo, (object)value);
        }

        /// <summary>
        /// Selects the first item shown with the given text. False when there is none.
        /// </summary>
        public static bool SelectItemWithText(ComboBox combo, string text)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (combo.GetItemText(combo.Items[i]) == text)
                {
                    combo.SelectedIndex = i;
                    return true;
                }
            }

            return false;
        }
    }
}
