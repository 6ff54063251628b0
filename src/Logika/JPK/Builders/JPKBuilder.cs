/*
 * Base for JPK export builders: fills properties of an XML-serializable JPK object from field
 * mappings and a database reader, then writes the object to an XML file. Subclasses set Mapping
 * first. They then call SetFieldValue once per target property, reading each value from the
 * current reader row or from a fixed value in the mapping. SaveJPK runs last, serializing the
 * finished object with a serializer built for its runtime type.
 */
using magazyn.Commons.Utils;
using magazyn.Controls.MappingGrid.Model;
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace magazyn.Logika.JPK.Builders
{
    class JPKBuilder
    {
        protected const string JPK_Brak = "Brak";

        /// <summary>
        /// Mapping entries pair a JPK property name with a value source; SetFieldValue reads this
        /// list, so it must be assigned before any field is set.
        /// </summary>
        private IEnumerable<MappingItem> m_mapping;

        protected IEnumerable<MappingItem> Mapping { get => m_mapping; set => m_mapping = value; }

        public readonly static DateTime MinDate = new DateTime(1900, 1, 1);

        /// <summary>
        /// Asks the user before overwriting an existing file; any answer other than Yes leaves the
        /// file untouched and writes nothing.
        /// </summary>
        protected void SaveJPK(object jpk, string path)
        {
            if (File.Exists(path))
            {
                if (MsgBox.ShowQuestion("Plik @1 już istnieje. Czy chcesz go zastąpić?", path) != DialogResult.Yes)
                {
                    return;
                }
            }

            // The serializer is built from the object's runtime type, so any JPK model class can
            // be passed as a plain object.
            XmlSerializer serializer = SelvaRioSerializerFactory.Create(jpk.GetType());
            using (StreamWriter writer = new StreamWriter(path))
            {
                serializer.Serialize(writer, jpk);
            }
        }

        protected virtual bool SetFieldValue(object objJPK, string jpkFieldName, dbReader reader)
        { 
            // Same as the four-argument overload with ifFalseDoNotSpecify off, so a mapped false
            // still marks the property as specified.
            return SetFieldValue(objJPK, jpkFieldName, reader, false);
        }
        /// <summary>
        /// Returns true only when a non-empty value was written to the property. A name with no
        /// usable mapping returns false and leaves the object unchanged.
        /// </summary>
        protected virtual bool SetFieldValue(object objJPK, string jpkFieldName, dbReader reader, bool ifFalseDoNotSpecify)
        {
            Type type = objJPK.GetType();
            object value = null;

            // The name match ignores case. The first matching entry of type Column, String or
            // Boolean ends the search; a matching entry of any other type is skipped.
            foreach (var item in Mapping)
            {
                if (string.Compare(item.Name, jpkFieldName, true) == 0)
                {
                    if (item.FieldValue.ValueType == FieldValueTypes.Column)
                    {
                        value = reader.ColumnObj(item.FieldValue.Value);
                        break;
                    }
                    else if (item.FieldValue.ValueType == FieldValueTypes.String)
                    {
                        value = item.FieldValue.Value;
                        break;
                    }
                    else if (item.FieldValue.ValueType == FieldValueTypes.Boolean)
                    {
                        // A Boolean mapping that is neither True nor False leaves value null, so
                        // the property is not set.
                        if (item.FieldValue == FieldValueItem.True)
                        {
                            value = true;
                            break;
                        }
                        else if (item.FieldValue == FieldValueItem.False)
                        {
                            value = false;
                        }
                        break;
                    }
                }
            }

            // Empty strings count as no value; other strings go through Str.TrimLength with a
            // limit of 256 before they are stored.
            if (value is string)
            {
                if ((string)value == "")
                    value = null;
                else
                    value = Str.TrimLength((string)value, 256);
            }

            if (value != null && value != DBNull.Value)
            {
              PropertyInfo pif = type.GetProperty(jpkFieldName);
              if (pif == null)
                  throw new Exception("JPK object does not contains a property: " + jpkFieldName);

              // Convert.ChangeType adapts the reader or mapping value to the property's type, e.g.
              // the string "12" to an int property; values that cannot be converted throw.
              pif.SetValue(objJPK, (Convert.ChangeType(value, pif.PropertyType)), null);

              // XmlSerializer writes an optional element only when its companion "<name>Specified"
              // property is true, so this flag is raised whenever a value is assigned.
              PropertyInfo pifSpec = type.GetProperty(jpkFieldName + "Specified");
              if (pifSpec != null)
              {
                  pifSpec.SetValue(objJPK, true, null);
                  // With ifFalseDoNotSpecify set, a false boolean is still stored but the element
                  // is left out of the XML.
                  if (ifFalseDoNotSpecify && value is bool && (bool)value == false)
                  {
                      pifSpec.SetValue(objJPK, false, null);
                  }
              }
              return true;
            }

            return false;
        }
    }
}
