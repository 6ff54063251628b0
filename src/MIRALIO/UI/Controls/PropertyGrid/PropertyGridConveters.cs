/*
 * Supplies the converters and type editors that a Windows Forms property grid uses to show and
 * edit item properties. The enum converter maps members to and from their Description text through
 * reflection, and the boolean converter shows the Yes/No constants passed through T.R. The string
 * converter offers language codes read from the Languages table. The editors open modal dialogs
 * for GS1 label data, image sources, multiline text and table configuration, and return either the
 * edited value or the value they were given.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using magazyn.MIRALIO.Model.Items;
using magazyn.MIRALIO.UI.Dialogs;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Design;
using System.IO;
using magazyn.MIRALIO.Model;
using magazyn.MIRALIO.UI.Dialogs.GS1;

namespace magazyn.MIRALIO.UI.Controls.PropertyGrid
{
    /// <summary>
    /// simple enum to string converter to exhibit enums with non-trivial names in the browser
    /// </summary>
    public class EnumDescConverter : EnumConverter
    {
        /// <summary>
        /// The enum type given to the constructor; the string-input paths of ConvertTo and
        /// ConvertFrom look names up on it, since a plain string carries no type.
        /// </summary>
        protected Type myVal;

        /// <summary>
        /// static method, you can call that for getting localized value of an enum not just in property browser
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            // The field is found by the value's ToString name, so the value is expected to be a
            // declared single member; the first Description attribute wins, and a member without
            // one shows its own name.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
            {
                return value.ToString();
            }
            else
            {
                return attributes[0].Description;
            }
        }

        /// <summary>
        /// Same lookup as above, but by member name on a given type, so the name must be a field of
        /// that type.
        /// </summary>
        public static string GetEnumDescription(Type value, string name)
        {
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
            {
                return name;
            }
            else
            {
                return attributes[0].Description;
            }
        }

        public static object GetEnumValue(Type value, string description)
        {
            // Scans each public field and returns the first whose Description equals the text or,
            // failing that, whose own name equals it; e.g. a member Low marked Description("Low
            // level") is found by either "Low level" or "Low". Text that matches nothing comes
            // back unchanged as a string.
            foreach (System.Reflection.FieldInfo fi in value.GetFields())
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0 && attributes[0].Description == description)
                {
                    // For a static enum field the instance argument is ignored, so passing the
                    // name still yields the member value.
                    return fi.GetValue(fi.Name);
                }
                else
                {
                    if (fi.Name == description)
                    {
                        return fi.GetValue(fi.Name);
                    }
                }
            }
            return description;
        }

        public EnumDescConverter(Type type) : base(type)
        {
            myVal = type;
        }
        /// <summary>
        /// An enum is shown as its description; a string is treated as a member name of myVal and
        /// also shown as its description; everything else goes to EnumConverter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (value is Enum && destinationType == typeof(System.String))
            {
                return GetEnumDescription((Enum)value);
            }
            else
            {
                if (value is String && destinationType == typeof(System.String))
                {
                    return GetEnumDescription(myVal, (String)value);
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
        }
        /// <summary>
        /// Text is turned back into a member through GetEnumValue, while an Enum input yields its
        /// description string rather than the enum itself.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                return GetEnumValue(myVal, (string)value);
            }
            else
            {
                if (value is Enum)
                {
                    return GetEnumDescription((Enum)value);
                }
                else
                {
                    return base.ConvertFrom(context, culture, value);
                }
            }
        }
    }

    /// <summary>
    /// Shows booleans as the Yes/No constants passed through T.R and parses either form back.
    /// </summary>
    public class CustomBooleanConverter : BooleanConverter
    {
        private const string Yes = "Tak";
        private const string No = "Nie";
        private string m_prevLang = T.Language;

        public CustomBooleanConverter() : base()
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            this.m_prevLang = T.Language;
            // For a string destination the value is unboxed as bool, so it must be a boxed bool
            // here; other destinations go to BooleanConverter.
            if (destinationType == typeof(System.String))
            {
                if (((bool)value) == false)
                {
                    return T.R(No);
                }
                else
                {
                    return T.R(Yes);
                }
            }
            else
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string sValue = value as string;
            if (sValue != null)
            {
                // Both the raw Yes constant and its T.R form parse as true; every other string,
                // including an empty one, gives false rather than an error.
                if ((sValue == Yes) || (sValue == T.R(Yes)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // Input that is not a string falls back to BooleanConverter.
            return base.ConvertFrom(context, culture, value);
        }
    }

    class Gs1ItemConfigTypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal editing is offered only when the grid supplies a context with an instance;
            // otherwise the base style applies, which offers no editor.
            if ((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.Modal;
            }

            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The edited value must be a GS1 label list, and the dialog starts from it.
            Trace.Assert(value is List<MIRALIOGs1Item.Gs1LabelData>, "Gs1ItemConfigTypeEditor obsługuje tylko typ List<Gs1LabelData>");

            frmGs1ItemConfig dialog = new frmGs1ItemConfig((List<MIRALIOGs1Item.Gs1LabelData>)value);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // On OK a new list is built from the dialog's LabelData, so the property does not
                // share the dialog's list; on cancel the original object comes back untouched.
                return new List<MIRALIOGs1Item.Gs1LabelData>(dialog.LabelData);
            }
            return value;
        }
    }

    class ImageSourceSelectorTypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.Modal;
            }

            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A null value becomes an empty string, which later preselects the database option.
            string imPath = value?.ToString() ?? "";
            return SelectImageSource(imPath);
        }

        /// <summary>
        /// Returns the chosen file path or database reference, or prevValue when the choice dialog
        /// or the database picker is cancelled.
        /// </summary>
        public static string SelectImageSource(string prevValue)
        {
            bool loadFromFile = false;
            if (!string.IsNullOrEmpty(prevValue) && !prevValue.StartsWith("db://"))
            {
                loadFromFile = true;
            }
            magazyn.Forms.Utils.frmChoice choices = 
                new magazyn.Forms.Utils.frmChoice(T.R("Proszę wybrać źródło obrazu"));

            choices.AddOption(T.R("Obraz z dysku"), 1, loadFromFile);
            choices.AddOption(T.R("Obraz z bazy danych"), 2, !loadFromFile);

            if (choices.ShowDialog() == DialogResult.OK)
            {
                // Result holds the number passed to AddOption: 2 is the database, and any other
                // value takes the disk branch.
                if (choices.Result == 2)
                {
                    // DB
                    magazyn.Forms.Utils.frmDBImages dbImages = new magazyn.Forms.Utils.frmDBImages();
                    if (dbImages.ShowDialog() == DialogResult.OK)
                    {
                        return dbImages.ImagePath;
                    }
                    return prevValue;
                }
                else
                {
                    // Lokalny
                    OpenFileDialog ofd = new OpenFileDialog();
                    ofd.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|All files (*.*)|*.*";
                    ofd.CheckFileExists = true;

                    string prevPath = prevValue;
                    if (!File.Exists(prevPath))
                        prevPath = "";
                    ofd.FileName = prevPath;

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        prevPath = ofd.FileName;
                    }
                    else if (prevValue != null && prevValue.StartsWith("db://"))
                    {
                        return prevValue;
                    }
                    // After a local file dialog is cancelled a database reference is kept; otherwise
                    // this returns prevPath, which is empty when the old file was missing, so that
                    // missing path is cleared.
                    return prevPath;
                }
            }
            return prevValue;
        }
    }

    public class LanguageStringConverter : StringConverter
    {
        /// <summary>
        /// Together with GetStandardValuesExclusive returning true, this makes the grid offer a
        /// drop-down limited to the codes read below.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> result = new List<string>();
            // The Languages table is queried on every call, so the list follows the current
            // database; the using block disposes the reader even if reading throws.
            using (dbReader reader = new dbReader("SELECT Code FROM Languages"))
            {
                while (reader.Read())
                {
                    result.Add(reader.Column("Code"));
                }
            }
            return new StandardValuesCollection(result.ToArray());
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }

    /// <summary>
    /// editor, ktory pozwoli na edycje tekstu wielolinijkowego
    /// </summary>
    class MultilineStringEditor : UITypeEditor
    {
        /// <summary>
        /// Unlike the other editors here, modal editing is offered whatever the context.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The dialog is shown through the grid's editor service, which is taken from the
            // provider.
            System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = 
                (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
            string label = T.R("Tekst");
            string prompt = T.R("Tekst");
            string contents = value?.ToString() ?? "";
            magazyn.Forms.Utils.frmTextInput txtForm =
                new magazyn.Forms.Utils.frmTextInput(label, prompt + ":", contents, -1);

            txtForm.Multiline = true;
            // Only OK replaces value with the form's Result; on cancel the original value,
            // possibly null, is returned.
            if (edSvc.ShowDialog(txtForm) == DialogResult.OK)
            {
                value = txtForm.Result;
            }
            return value;
        }
    }


    class TableConfigTypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.Modal;
            }

            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The value must be the wrapper that holds the table item, and the dialog edits that
            // item.
            Trace.Assert(value is TableConfigurationPropertyClass, "TableConfigTypeEditor obsługuje tylko typ TableConfigurationPropertyClass");

            TableConfigurationPropertyClass tableConfig = (TableConfigurationPropertyClass)value;
            TableConfigDialog dialog = new TableConfigDialog(tableConfig.TableItem);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Dialog results are copied onto the existing table item in place; column
                // properties are both assigned and passed to SetColumnProperties.
                tableConfig.TableItem.ColumnProperties = dialog.ColumnProperties;
                tableConfig.TableItem.SetColumnProperties(dialog.ColumnProperties);
                tableConfig.TableItem.SummedWord = dialog.SummedWord;
                tableConfig.TableItem.ShowSummedWord = dialog.ShowSummedWord;
                tableConfig.TableItem.TableBorder = dialog.TableBorder;
                tableConfig.TableItem.HeaderBorder = dialog.HeaderBorder;
            }
            // A new wrapper around the same table item is returned whether or not OK was pressed.
            return new TableConfigurationPropertyClass(tableConfig.TableItem);
        }
    }
}
