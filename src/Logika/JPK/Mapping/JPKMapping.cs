/*
 * Shared helpers for the JPK mapping classes. They read a query's column schema into
 * FieldValueItems, filter those items by .NET type, and find an item by its Value. Each subclass
 * passes its own query file to GetFields.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Commons.Utils;
using magazyn.Controls.MappingGrid.Model;

namespace magazyn.Logika.JPK.Mapping
{
    internal class JPKMapping
    {
        protected static List<FieldValueItem> GetFields(string fileWithQuery)
        {
            var retFields = new List<FieldValueItem>();
            // Only the reader's schema is used: Read is never called, and the using block disposes
            // the reader.
            using (var reader = new dbReader(dbReaderTypes.FileWithQuery, fileWithQuery))
            {
                for (var i = 0; i < reader.GetReader.FieldCount; i++)
                {
                    // Passes the column name, the bracketed name (DataPZ becomes [DataPZ]), the
                    // converted .NET type and the Column kind.
                    retFields.Add(new FieldValueItem(
                        reader.GetReader.GetName(i),
                        $"[{reader.GetReader.GetName(i)}]",
                        SqlUtils.ToDotNetType(reader.GetReader.GetDataTypeName(i)),
                        FieldValueTypes.Column
                        ));
                }
            }

            return retFields;
        }

        internal static List<FieldValueItem> GetFieldsForType(List<FieldValueItem> fields, Type type)
        {
            var retFields = new List<FieldValueItem>();
            foreach (var field in fields)
            {
                // The types must be exactly equal, so a column converted to any other type is left
                // out. If none match, the result is an empty list.
                if (field.DataType == type)
                {
                    retFields.Add(field);
                }
            }
            return retFields;
        }
        /// <summary>
        /// Throws on the first item that is not a FieldValueItem, null included, met before a
        /// match. Value is compared ignoring case, and with no match FieldValueItem.Empty is
        /// returned.
        /// </summary>
        public static FieldValueItem GetItemForName(IEnumerable<object> items, string name)
        {
            foreach(var item in items)
            {
                if(!(item is FieldValueItem)) throw new Exception("item is not FieldValueItem type");

                var fieldValueData = (FieldValueItem)item;

                if (string.Compare(fieldValueData.Value, name, true) == 0)
                {
                    return fieldValueData;
                }
                    
            }
            return FieldValueItem.Empty;
        }
        
    }
}
