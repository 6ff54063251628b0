using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;

namespace magazyn
{
    /// <summary>
    /// One option of the document settings tab: a program setting (DbSettingName) shown only for
    /// the document types it concerns. An option is an on/off check box, a combo over an enum, or a
    /// check box with a number (CheckedNumeric). The form places ChkBox (Checked) or PanelCombo
    /// (Combo, CheckedNumeric) in its option table and reads and saves the values itself.
    /// </summary>
    public class DocumentOptionItem
    {
        public enum DocumentOptionTypes
        {
            Checked,
            Combo,
            CheckedNumeric
        }

        /// <summary>
        /// IDs of the document types the option is shown for.
        /// </summary>
        private readonly List<int> m_types = new List<int>();

        /// <summary>
        /// Text shown for the option.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Name of the setting the value is stored under.
        /// </summary>
        public string DbSettingName { get; private set; }

        public DocumentOptionTypes OptionType { get; private set; }

        /// <summary>
        /// bool for Checked, int for Combo (enum value) and CheckedNumeric (number).
        /// </summary>
        public object DefaultValue { get; private set; }

        /// <summary>
        /// The option takes both columns of the option table.
        /// </summary>
        public bool Span { get; set; }

        /// <summary>
        /// The check box of a Checked or CheckedNumeric option; null for Combo.
        /// </summary>
        public CheckBox ChkBox { get; private set; }

        /// <summary>
        /// The combo of a Combo option (items are ComboItem with the enum value); null otherwise.
        /// </summary>
        public ComboBox Combo { get; private set; }

        /// <summary>
        /// The number of a CheckedNumeric option, enabled while ChkBox is checked; null otherwise.
        /// </summary>
        public NumericUpDown Numeric { get; private set; }

        /// <summary>
        /// The panel holding a Combo option (label and combo) or a CheckedNumeric one (check box and
        /// number); null for Checked.
        /// </summary>
        public Panel PanelCombo { get; private set; }

        /// <summary>
        /// On/off option.
        /// </summary>
        public DocumentOptionItem(string name, string settingName, bool defaultValue, params RRM[] types)
            : this(name, settingName, DocumentOptionTypes.Checked, defaultValue, types)
        {
            ChkBox = CreateCheckBox(name);
            ChkBox.Checked = defaultValue;
        }

        /// <summary>
        /// On/off option for the document types with the given IDs.
        /// </summary>
        public DocumentOptionItem(string name, string settingName, bool defaultValue, int[] types)
            : this(name, settingName, DocumentOptionTypes.Checked, defaultValue, types)
        {
            ChkBox = CreateCheckBox(name);
            ChkBox.Checked = defaultValue;
        }

        /// <summary>
        /// Option choosing one value of enumType (texts from its descriptions).
        /// </summary>
        public DocumentOptionItem(string name, string settingName, int defaultValue, Type enumType, params RRM[] types)
            : this(name, settingName, DocumentOptionTypes.Combo, defaultValue, ToIDs(types))
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = name;
            label.Anchor = AnchorStyles.Left;

            Combo = new ComboBox();
            Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            Combo.Width = 150;
            // Items are added directly (not through DataSource) so they can be selected before the
            // combo is shown.
            foreach (object enumValue in Enum.GetValues(enumType))
                Combo.Items.Add(new ComboItem(T.R(EnumDescription(enumType, enumValue)), Convert.ToInt32(enumValue)));
            ComboHelper.SelectItemWithValue(Combo, defaultValue);

            PanelCombo = CreatePanel(label, Combo);
        }

        /// <summary>
        /// Option with a number from min to max, in force while its check box is checked.
        /// </summary>
        public DocumentOptionItem(string name, string settingName, int min, int max, int defaultValue, params RRM[] types)
            : this(name, settingName, DocumentOptionTypes.CheckedNumeric, defaultValue, ToIDs(types))
        {
            ChkBox = CreateCheckBox(name);
            ChkBox.Anchor = AnchorStyles.Left;

            Numeric = new NumericUpDown();
            Numeric.Minimum = min;
            Numeric.Maximum = max;
            Numeric.Value = defaultValue;
            Numeric.Width = 70;
            Numeric.Enabled = false;
            ChkBox.CheckedChanged += (sender, e) => Numeric.Enabled = ChkBox.Checked;

            PanelCombo = CreatePanel(ChkBox, Numeric);
        }

        private DocumentOptionItem(string name, string settingName, DocumentOptionTypes optionType, object defaultValue, IEnumerable<int> types)
        {
            Name = name;
            DbSettingName = settingName;
            OptionType = optionType;
            DefaultValue = defaultValue;
            m_types.AddRange(types);
        }

        private DocumentOptionItem(string name, string settingName, DocumentOptionTypes optionType, object defaultValue, RRM[] types)
            : this(name, settingName, optionType, defaultValue, ToIDs(types))
        {
        }

        /// <summary>
        /// True when the option concerns the given document type: its ID is listed, or it is a
        /// user type whose basic type is listed.
        /// </summary>
        public bool CheckType(DocumentType docType)
        {
            if (m_types.Contains(docType.Id))
                return true;
            return docType.IsUserType() && m_types.Contains(docType.ParentDocumentTypeID);
        }

        public override string ToString()
        {
            return Name;
        }

        private static int[] ToIDs(RRM[] types)
        {
            List<int> ids = new List<int>();
            foreach (RRM type in types)
                ids.Add(type.TypeID);
            return ids.ToArray();
        }

        private static string EnumDescription(Type enumType, object enumValue)
        {
            object[] attrs = enumType.GetField(Enum.GetName(enumType, enumValue))
                .GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            if (attrs.Length > 0)
                return ((System.ComponentModel.DescriptionAttribute)attrs[0]).Description;
            return Enum.GetName(enumType, enumValue);
        }

        private static CheckBox CreateCheckBox(string name)
        {
            CheckBox chk = new CheckBox();
            chk.AutoSize = true;
            chk.Text = name;
            return chk;
        }

        private static Panel CreatePanel(Control first, Control second)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.AutoSize = true;
            panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel.WrapContents = false;
            panel.Margin = new Padding(0);
            panel.Controls.Add(first);
            panel.Controls.Add(second);
            return panel;
        }
    }
}
