/*
 * Pairs a document type with the template header chosen for it; the parameterless constructor lets
 * a serializer create the object and fill both properties afterwards.
 */
namespace magazyn.MIRALIO.Model
{
    using magazyn.Logika.Model.Documents;

    public class AccountSpecificTemplateSettingsRowData
    {
        public DocumentType DocType { get; set; }
        public TemplateHeader Template { get; set; }

        /// <summary>
        /// Parameterless constructor for serialization
        /// </summary>
        public AccountSpecificTemplateSettingsRowData() { }
        
        public AccountSpecificTemplateSettingsRowData(DocumentType t, TemplateHeader h)
        {
            DocType = t;
            Template = h;
        }
    }
}
