namespace magazyn.Forms.Utils
{
    /// <summary>
    /// Wiersz listy towarów w oknie naprawy: towar, wynik weryfikacji, komunikat i czy naprawiać.
    /// ProblematicDocument to numer dokumentu blokującego naprawę (link w komunikacie).
    /// </summary>
    public class RepairRow
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Barcode { get; set; }
        public string Warehouse { get; set; }
        public bool Verified { get; set; }
        public string Message { get; set; }
        public bool Checked { get; set; }
        public string ProblematicDocument { get; set; }

        public RepairRow(int id, string name, string barcode, string warehouse, bool verified, string message, bool isChecked)
        {
            ID = id;
            Name = name;
            Barcode = barcode;
            Warehouse = warehouse;
            Verified = verified;
            Message = message;
            Checked = isChecked;
        }
    }
}
