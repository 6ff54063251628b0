using System;

namespace magazyn.Logika.Model.DedicatedColumns
{
    /// <summary>
    /// Defines all available types of dedicated columns.
    /// </summary>
    public sealed class DedicatedColumnTypes
    {
        /// <summary>
        /// These strings are compared and stored as they are, so renaming a value would break
        /// existing definitions.
        /// </summary>
        public const string  String = "String";
        public const string Link = "Link";
        public const string Decimal = "Decimal";
        public const string Combo = "Combo";
        public const string ComboDef = "ComboDef";
        public const string Date = "Date";
        public const string Bool = "Bool";
        public const string ItemLink = "ItemLink";
        public const string AccountLink = "AccountLink";
        public const string Expression = "Expression";

        /// <summary>
        /// Obtains a file path to a file same as in the column value.
        /// </summary>
        public const string Attachment = "Attachment";
        /// <summary>
        /// Used with DedicatedColumn.DocLinkPrefix for values that point to a document.
        /// </summary>
        public const string DocLink = "DocLink";
    }
}
