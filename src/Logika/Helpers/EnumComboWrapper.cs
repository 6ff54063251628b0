/*
 * Fills a ComboBox with one item per value of an enum type and binds it so the selected value is
 * the boxed enum value. The shown text is each member's non-empty Description, or else its member
 * name, and either one is passed through T.R.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace magazyn.Logika.Helpers
{
    public class EnumComboWrapper
    {
        public static void Fill(ComboBox combo, Type enumType)
        {
            List<ComboItem<object>> lst = new List<ComboItem<object>>();

            foreach (object oEnumValue in Enum.GetValues(enumType))
            {
                var attr = enumType.GetMember(oEnumValue.ToString())[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attr != null && attr.Length > 0)
                {
                   if (attr[0] is DescriptionAttribute && !String.IsNullOrEmpty((attr[0] as DescriptionAttribute).Description))
                    {
                        lst.Add(new ComboItem<object>(T.R((attr[0] as DescriptionAttribute).Description), oEnumValue));
                        continue;
                    }
                }
                lst.Add(new ComboItem<object>(T.R(Enum.GetName(enumType, oEnumValue)), oEnumValue));
            }

            // "Text" and "Value" must match the property names of ComboItem for the combo to show
            // and return the right data.
            combo.DataSource = lst;
            combo.DisplayMember = "Text";
            combo.ValueMember = "Value";
        }
    }

}
