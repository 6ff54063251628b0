namespace magazyn.Logika.eFaktury.PEF.Model.Ubl
{
    /// <summary>
    /// XML namespaces of the OASIS UBL 2.1 schema (maindoc Invoice, common aggregate and common
    /// basic components).
    /// </summary>
    internal static class UblNamespaces
    {
        public const string Invoice = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        public const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        public const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
    }
}
