/*
 * Lets the user assign a VAT rate from the database to each of the seven printer rate slots, keyed
 * "va" to "vg", and writes the result to both the printer and the database. The constructor maps
 * each key to its combo box, and every other method works through that map. On load,
 * ReloadVatRates fills the combos, and the printer's current rates are preselected. On OK, the
 * selections are checked, converted to a key-to-decimal map and sent to the printer. Only then is
 * each slot's rate ID saved through FiscalPrinterManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using magazyn.Forms;
using magazyn.Forms.VatRates;
using magazyn.Logika.FiscalPrinters;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;

namespace magazyn.Forms.FiscalPrinters
{
    public partial class frmFiscalVatRates : Form
    {
        /// <summary>
        /// Slot key to combo box, filled once in the constructor; the keys double as the keys sent
        /// to and read from the printer.
        /// </summary>
        private Dictionary<string, ComboBox> m_comboMap;

        private IFiscalPrinter m_printer;

        public frmFiscalVatRates(IFiscalPrinter printer)
        {
            m_printer = printer;

            InitializeComponent();
            T.Translate(this);

            m_comboMap = new Dictionary<string,ComboBox>();
            m_comboMap["va"] = cmbVatA;
            m_comboMap["vb"] = cmbVatB;
            m_comboMap["vc"] = cmbVatC;
            m_comboMap["vd"] = cmbVatD;
            m_comboMap["ve"] = cmbVatE;
            m_comboMap["vf"] = cmbVatF;
            m_comboMap["vg"] = cmbVatG;

        }

        /// <summary>
        /// Rebuilds every combo's items from the VatRates table, optionally keeping each combo's
        /// current selection across the rebuild.
        /// </summary>
        private void ReloadVatRates(bool rememberSelectedItems)
        {
            Dictionary<ComboBox, object> selectedItemsMap = new Dictionary<ComboBox, object>();

            // Clear combobox selection, so that they don't
            // get overwritten by removal of existing items
            foreach (var combo in m_comboMap.Values)
            {
                // The selection must be captured before Items.Clear, which leaves the combo with
                // nothing selected.
                if (rememberSelectedItems)
                {
                    selectedItemsMap[combo] = combo.SelectedItem;
                }

                combo.Items.Clear();
                // Placeholder for an unassigned slot is always at index 0; its rate of -101 lets
                // btnOK_Click recognise and skip it by absolute value 101.
                combo.Items.Add(new VatComboItem(-1, T.R("Nie przypisana"), -101.0m)); //none

            }

            // Read all VAT rates present in the database, and 
            // fill comboboxes with them
            using (var reader = new dbReader("SELECT * FROM VatRates"))
            {
                while (reader.Read())
                {
                    foreach (var combo in m_comboMap.Values)
                    {
                        // A separate item instance is added to each combo for every row, so all
                        // seven lists hold the same entries in table order.
                        combo.Items.Add(new VatComboItem(
                            reader.ColumnInt("IDVatRate"),
                            reader.Column("Name"),
                            reader.ColumnDec("Rate")));
                    }
                }
            }

            // Restore previously selected items if parameter is set
            if (rememberSelectedItems)
            {
                foreach(var combo in m_comboMap.Values)
                {
                    // The old item is not in the rebuilt list, so this relies on
                    // VatComboItem.Equals matching ID, Name and Rate. A rate renamed or changed in
                    // the VAT rates dialog will not compare equal.
                    combo.SelectedItem = selectedItemsMap[combo];
                }
            }
        }

        /// <summary>
        /// Loads VAT rates from the printer memory and sets their combobox editboxes
        /// to their corresponding values.
        /// </summary>
        private void frmFiscalVatRates_Load(object sender, EventArgs e)
        {
            try
            {

                ReloadVatRates(false);

                // Get the rates of the printer
                var rates = m_printer.GetVatRatesMap();

                // Select the printer's VAT rates in the comboboxes
                foreach (var key in rates.Keys)
                {
                    // A key from the printer that is not one of the seven mapped keys throws
                    // KeyNotFoundException here, which ends up in the catch that closes the form.
                    var combo = m_comboMap[key];
                    var printerRate = rates[key];

                    // The assignment already saved in the database for this slot takes priority
                    // over matching by rate value.
                    var currentRate = FiscalPrinterManager.Instance.GetRateForFiscalPrinterKey(m_printer.PrinterID, key);

                    var matching = new List<VatComboItem>();

                    bool selected = false;

                    // Look for a corresponding item in the combobox
                    // We cannot check for printerRate in the reverse dictionary of Vat Rates since 
                    // reports always truncate the decimals so there might be discrepancies where e.g. VAT 23% ~ 22.99%
                    foreach (VatComboItem item in combo.Items)
                    {
                        // An immediate match is either an exempt rate on both sides, or the saved
                        // assignment's ID.
                        if ((m_printer.IsVatRateExcempt(printerRate) && VatHelper.Instance.IsVatRateExempt(item.ID))
                            || (currentRate != null && currentRate.Id == item.ID))
                        {
                            combo.SelectedItem = item;
                            selected = true;
                            break;
                        }
                        
                        // A value match is only a fallback. For example, if the printer reports 23
                        // for "va" and nothing is saved, every item with rate 23 is collected and
                        // the first is chosen below.
                        if (Math.Abs(item.Rate) == rates[key])
                        {
                            matching.Add(item);
                        }
                    }

                    // If neither kind of match is found, the combo stays empty, and VerifyInput
                    // will then block OK until the user picks a value.
                    if (!selected && matching.Count > 0)
                    {
                        combo.SelectedItem = matching[0];
                    }

                }
            }
            catch (Exception e2)
            {
                MsgBox.ShowError(e2, "Nie udało się pobrać stawek VAT z urządzenia: @1", e2.Message);
                // Any failure while loading, including from the printer, reports the error and
                // closes the dialog.
                this.Invoke((MethodInvoker)Close);
            }
        }


        /// <summary>
        /// Ensures that all comboboxes have a VAT rate selected
        /// </summary>
        /// <returns>false if any of the comboboxes do not have a VAT rate selected</returns>
        private bool VerifyInput()
        {
            // Stops at the first combo with no selection, so at most one error marker is shown at
            // a time.
            errorProvider.Clear();

            foreach (string key in m_comboMap.Keys)
            {
                ComboBox combo = m_comboMap[key];

                if (combo.SelectedItem == null)
                {
                    errorProvider.SetError(combo, T.R("Proszę wybrać stawkę VAT."));
                    MsgBox.ShowWarning("Proszę wybrać stawkę VAT.");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Records changes to the printer memory
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!VerifyInput())
            {
                return;
            }

            try
            {
                // Rates are sent as absolute values, so the placeholder's -101 is sent as 101
                // unless the exempt check below replaces it.
                Dictionary<string, decimal> rateMap = new Dictionary<string, decimal>();
                foreach (string key in m_comboMap.Keys)
                {
                    VatComboItem comboItem = (VatComboItem)m_comboMap[key].SelectedItem;
                    rateMap[key] = Math.Abs(comboItem.Rate);

                    // Select the pseudo-VAT-excempt rate if set
                    if (VatHelper.Instance.IsVatRateExempt(comboItem.ID))
                    {
                        // The printer defines its own value for an exempt rate, which replaces the
                        // database rate for that slot.
                        rateMap[key] = m_printer.GetVatRateExempt();
                    }
                }

                try
                {
                    m_printer.SetVatRates(rateMap);
                }
                catch (Exception e3)
                {
                    // Only a timeout from Novitus or Thermal printers is treated as an unknown
                    // outcome. Answering Yes goes on to save the database mapping, and anything
                    // else leaves the dialog open unchanged.
                    if ((m_printer.Protocol == FiscalPrinterProtocols.Novitus
                        || m_printer.Protocol == FiscalPrinterProtocols.Thermal)
                        && (e3 is TimeoutException
                            || e3.InnerException is TimeoutException))
                    {
                        if (MsgBox.ShowQuestion(
                            "Upłynął czas oczekiwania na odpowiedź drukarki. Czy zmiana stawek VAT została zaakceptowana na urządzeniu fiskalnym?"
                            ) != DialogResult.Yes)
                        {
                            // Only if user clicks yes should we proceed to save the rates to our database
                            return;
                        }
                    }
                    else
                    {
                        // Any other printer error is rethrown to the outer handlers. A non-zero
                        // totalizer error gets its own warning there; the rest are shown as
                        // generic save errors.
                        throw;
                    }
                }

                // The database is updated only after the printer accepted the rates, or after the
                // user confirmed a timeout.
                foreach (string key in m_comboMap.Keys)
                {
                    var value = (VatComboItem)m_comboMap[key].SelectedItem;
                    // Skip the placeholder item for an unassigned rate
                    if (Math.Abs(value.Rate) != 101m)
                        FiscalPrinterManager.Instance.SaveFiscalPrinterVatRate(m_printer.PrinterID, key, value.ID);
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (FPNonZeroTotalizersException)
            {
                MsgBox.ShowWarning("Niezerowe liczniki sprzedaży. Modyfikację stawek VAT należy przeprowadzić po wydrukowaniu raportu dobowego na drukarce fiskalnej.");
            }
            catch (Exception e2)
            {
                MsgBox.ShowError(e2, "Nie udało się zapisać stawek VAT: @1", e2.Message);
            }
        }

        #region utility methods

        /// <summary>
        /// Combo entry for one VAT rate. ToString supplies the displayed text, and Equals compares
        /// ID, Name and Rate.
        /// </summary>
        private class VatComboItem
        {
            internal int ID;

            internal string Name;

            internal decimal Rate;

            internal VatComboItem(int id, string name, decimal rate)
            {
                ID = id;
                Name = name;
                Rate = rate;
            }

            public override string ToString()
            {
                return Name;
            }

            public override bool Equals(object obj)
            {
                if (obj == null || !(obj is VatComboItem))
                {
                    return false;
                }

                VatComboItem self = (VatComboItem)obj;

                if (self.Name == Name && self.Rate == Rate && self.ID == ID)
                {
                    return true;
                }
                return false;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        #endregion

        /// <summary>
        /// After the VAT rates editor closes, the lists are rebuilt so that added or changed rates
        /// appear, while current selections are kept where they still compare equal.
        /// </summary>
        private void btnVatRates_Click(object sender, EventArgs e)
        {
            using (var frm = new frmVatRates())
                frm.ShowDialog();

            ReloadVatRates(true);
        }

    }
}
