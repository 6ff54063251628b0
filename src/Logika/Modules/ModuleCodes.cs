using System.ComponentModel;

namespace magazyn.Logika.Modules
{
	/// <summary>
	/// Wyliczenie zawierające kody poszczególnych modułów, które można włączyć w konfiguartanum magazyn.exe
	/// </summary>
	public enum ModuleCodes
	{
        /// <summary>
        /// Powers of two let enabled modules be stored as one sum, e.g. Warehouse|Invoices equals
        /// 5; Description holds the display name.
        /// </summary>
        [Description("Magazyn")]
		Warehouse = 1,
        [Description("Zamówienia")]
        Orders = 2,
        [Description("Faktury")]
		Invoices = 4,
        [Description("Wypożyczalnia")]
		Rental = 8,
        [Description("Integrator")]
        IntegratorSelvaRio = 16,
        [Description("Rezerwacje")]
        Reservations = 32,
        [Description("CRM")]
        CRM = 64
	}
}
