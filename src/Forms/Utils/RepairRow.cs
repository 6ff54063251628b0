namespace magazyn.Forms.Utils
{
    /// <summary>
    /// Wiersz listy towarów do naprawy w frmRepair (źródło danych siatki: Name, Barcode, Warehouse,
    /// Verified, Message, Checked).
    /// </summary>
    public class RepairRow
    {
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

        /// <summary>ID towaru.</summary>
        public int ID { get; set; }

        public string Name { get; set; }

        public string Barcode { get; set; }

        public string Warehouse { get; set; }

        /// <summary>Czy towar można naprawić (false blokuje zaznaczenie).</summary>
        public bool Verified { get; set; }

        public string Message { get; set; }

        /// <summary>Czy towar zaznaczono do naprawy.</summary>
        public bool Checked { get; set; }

        /// <summary>Numer dokumentu, który uniemożliwia naprawę (pusty, gdy brak).</summary>
        public string ProblematicDocument { get; set; }
    }
}
