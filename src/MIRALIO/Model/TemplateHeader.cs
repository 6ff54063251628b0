using magazyn.MIRALIO.UI.Dialogs;
namespace magazyn.MIRALIO.Model
{
    /// <summary>
    /// Short definition of a template, containing only its ID, name and type.
    /// Create a new TemplateHeader object to store a template identifier reference in an easy way.
    /// You can also use DefaultPrintout to get the shared TemplateHeader object with ID set to -1 and the translated default name.
    /// </summary>
    public class TemplateHeader
    {
        /// <summary>
        /// Shared instance with ID -1, with its name translated once when the class is loaded.
        /// </summary>
        public static readonly TemplateHeader DefaultPrintout = new TemplateHeader { ID = -1, Name = T.R("domyślny") };

        /// <summary>
        /// Template database ID.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Template name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Template type.
        /// </summary>
        public TemplateType Type { get; set; }

        /// <summary>
        /// Parameterless constructor for serialization.
        /// </summary>
        internal TemplateHeader() { }

        internal TemplateHeader(int id, string n, TemplateType tt)
        {
            this.ID = id;
            this.Type = tt;
            this.Name = n;
        }

        public TemplateHeader Self => this;

        /// <summary>
        /// Equality is by ID only. GetHashCode is not overridden, so hash-based collections do not
        /// group equal headers.
        /// </summary>
        public override bool Equals(object obj)
        {
            TemplateHeader _ = obj as TemplateHeader;
            if (_ != null && _.ID == this.ID) return true;
            return false;
        }
    }
}
