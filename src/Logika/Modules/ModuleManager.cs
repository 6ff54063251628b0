using System;
using System.Windows.Forms;
using System.Collections.Generic;
using magazyn.Logika.Helpers;

namespace magazyn.Logika.Modules
{
	
    /// <summary>
    /// Klasa zarządza stanami modułów
    /// </summary>
    public class ModuleManager
    {
        /// <summary>
        /// -1 means not yet read from settings; the first successful read is cached here.
        /// </summary>
        private static int m_activeDemoModulesMap = -1;

        /// <summary>
        /// Stan modułów dla wersji DEMO. Bit włączony oznacza moduł aktywny. Mapowanie patrz ModuleCodes.
        /// </summary>
        private static int ActiveDemoModulesMap
        {
            get
            {
                try
                {
                    if (m_activeDemoModulesMap == -1)
                        m_activeDemoModulesMap = int.Parse(Ustawienia.WczytajUstawienie("ActiveDemoModulesMap"));
                    return m_activeDemoModulesMap;
                }
                catch
                {
                    // If the setting is missing or not a number, only bit 1 counts as active;
                    // nothing is cached, so the next call reads it again.
                    return 1;
                }
            }
            set
            {
                m_activeDemoModulesMap = value;
                // Stored as a decimal string, matching the int.Parse in the getter.
                Ustawienia.ZapiszUstawienie(value.ToString(), "ActiveDemoModulesMap");
            }
        }
        /// <summary>
        /// Sprawdza czy jest wczytana licencja demonstracyjna
        /// </summary>
        /// <returns></returns>
        public static bool IsDemo()
        {
            return (KA.ProduktLicencji() == 0);
        }
        /// <summary>
        /// Sprawdza czy moduł jest dostępny
        /// </summary>
        /// <param name="code">Kod modułu</param>
        /// <returns></returns>
        public static bool IsActive(ModuleCodes code)
        {
            // License value 0 is demo mode and uses the stored demo map; any other value is itself
            // the bit mask of licensed modules.
            int aktywneModulyCalejUmowy = Ustawienia.ProduktLicencji;
            switch (aktywneModulyCalejUmowy)
            {
                case 0:
                    // Module codes are bit flags; a code is active when any of its bits is set in
                    // the map.
                    return ((int)code & ActiveDemoModulesMap) != 0;
                default:
                    return (aktywneModulyCalejUmowy & ((int)code)) != 0;
            }
        }
        /// <summary>
        /// Sprawdza czy modułu jest dostępny po jego nazwie
        /// </summary>
        /// <param name="name">Nazwa modułu</param>
        /// <returns></returns>
        public static bool IsActive(string name)
        {
            return IsActive(ModuleNameToCode(name));
        }
        /// <summary>
        /// Sprawdza czy moduł zamówień jest dostępny
        /// </summary>
        /// <returns></returns>
        public static bool IsOrdersActive()
        {
            return IsActive(ModuleCodes.Orders);
        }
        /// <summary>
        /// Sprawdza czy moduł magazynowy jest dostępny
        /// </summary>
        /// <returns></returns>
        public static bool IsWarehouseActive()
        {
            return IsActive(ModuleCodes.Warehouse);
        }
        /// <summary>
        /// Sprawdza czy moduł fakturowy jest dostępny
        /// </summary>
        /// <returns></returns>
        public static bool IsInvoicesActive()
        {
            return IsActive(ModuleCodes.Invoices);
        }
        /// <summary>
        /// Sprawdza czy moduł wypozyczalni jest dostepny
        /// </summary>
        /// <returns></returns>
        public static bool IsRentalActive()
        {
            return IsActive(ModuleCodes.Rental);
        }
        /// <summary>
        /// Sprawdza czy moduł Integratora jest dostepny
        /// </summary>
        /// <returns></returns>
        public static bool IsIntegratorActive()
        {
			return IsActive(ModuleCodes.IntegratorSelvaRio);
        }
		/// <summary>
		/// Sprawdza czy moduł rezerwacji jest dostępny
		/// </summary>
		/// <returns></returns>
		public static bool IsReservationsActive()
		{
			return IsActive(ModuleCodes.Reservations);
		}
        /// <summary>
        /// Sprawdza czy moduł CRM jest dostępny
        /// </summary>
        /// <returns></returns>
        public static bool IsCRMActive()
        {
            return IsActive(ModuleCodes.CRM);
        }
        /// <summary>
        /// Włącza moduł
        /// </summary>
        /// <param name="code">Kod modułu</param>
        public static void Activate(ModuleCodes code)
        {
            // Changes only the demo map, so it has no effect under a full license, where IsActive
            // reads the license value.
            ActiveDemoModulesMap |= (int)code;
        }
        /// <summary>
        /// Wyłącza moduł
        /// </summary>
        /// <param name="code">Kod modułu</param>
        public static void Deactivate(ModuleCodes code)
        {
            ActiveDemoModulesMap &= (~(int)code);
        }

        /// <summary>
        /// Konwertuje nazwę na kod modułu
        /// </summary>
        /// <param name="name">Nazwa modułu</param>
        /// <returns></returns>
        /// <exception cref="Exception">Nieznany moduł</exception>
        public static ModuleCodes ModuleNameToCode(string name)
        {
            if (name == "Magazyn")
                return ModuleCodes.Warehouse;
            if (name == "Zamówienia")
                return ModuleCodes.Orders;
            if (name == "Faktury")
                return ModuleCodes.Invoices;
            if (name == "Wypożyczalnia")
                return ModuleCodes.Rental;
			if (name == "Rezerwacje")
				return ModuleCodes.Reservations;
         
            // Only these five names map; CRM and IntegratorSelvaRio have no name here and raise this
            // exception.
            throw new Exception("Nieobsługiwana nazwa modułu: "+name);
        }
        /// <summary>
        /// Konwertuje kod na nazwę modułu
        /// </summary>
        /// <param name="code">Kod modułu</param>
        /// <returns></returns>
        /// <exception cref="Exception">Nieznany moduł</exception>
        public static string ModuleCodeToName(ModuleCodes code)
        {
            switch (code)
            {
                case ModuleCodes.Invoices: return "Faktury";
                case ModuleCodes.Orders: return "Zamówienia";
                case ModuleCodes.Warehouse: return "Magazyn";
                case ModuleCodes.Rental: return "Wypożyczalnia";
				case ModuleCodes.Reservations: return "Rezerwacje";
                default:
                    throw new Exception("Nieobsługiwany kod modułu: " +code.ToString());
            }
        }
        /// <summary>
        /// Ustawienie etykiety wszelakich rodzajów dokumentów zależnie od modułów licencyjnych
        /// </summary>
        /// <param name="combo">ComboBox</param>
        public static void SetUpDocumentsComboBox(ComboBox combo)
        {
            List<object> lista = new List<object>();

            // Items are gathered first and removed afterwards, because removing while enumerating
            // combo.Items would break the loop.
            foreach (object item in combo.Items)
            {
                if (item is ComboItem)
                {
                    ComboItem comboItem = (ComboItem)item;
					RRM Rodzaj = (RRM)comboItem.Value;

                    // Items whose value is 0 are always kept, whatever modules are active.
                    if(comboItem.Value == 0) continue;
                    if (DocHlpr.IsInvoiceType(Rodzaj))
                    {
                        if (!IsInvoicesActive())
                        {
                            lista.Add(item);
                        }
                    }
                    else if (DocHlpr.IsOrderType(Rodzaj))
                    {
                        if (!IsOrdersActive())
                        {
                            lista.Add(item);
                        }
                    }
                    else if (DocHlpr.IsRentalType(Rodzaj))
                    {
                        if (!IsRentalActive())
                        {
                            lista.Add(item);
                        }
                    }
                    else if (DocHlpr.IsReservationType(Rodzaj))
                    {
                        if (!IsReservationsActive())
                        {
                            lista.Add(item);
                        }
                    }
                    else
                    {
                        // Wszystko co nie jest innym, jest dokumentem magazynowym
                        if (!IsWarehouseActive())
                        {
                            lista.Add(item);
                        }
                    }
					
					// Custom entries are always removed, even when their module is active; an item
					// may be added twice, and the second Remove does nothing.
					if (Rodzaj.Equals(RRM.Custom)) {
						lista.Add (item);
					}
                }
            }
            foreach (var item in lista)
            {
                combo.Items.Remove(item);
            }
        }

    }
}
