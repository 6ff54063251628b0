/*
 * Lists the lines of a rental document in the inherited deliveries grid and works out how many
 * rental units each line is charged for. PrepareDGC picks which price and rental columns are shown
 * from the settings. EnableChangeUnitsCount switches the units column between user-edited and
 * computed values; computed values come from CalculateRentalUnitCount. CalculateReturnValues and
 * SetGrossValue go opposite ways: the first turns the units in the grid into net and gross totals,
 * the second spreads a gross total back into units. UnitsCountsMap and FromGrid read the grid back
 * out for callers.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;

#endregion

namespace magazyn.Controls.DocUtils
{
    /// <summary>
    /// ucRentedDocumentLines
    /// Lista pozycji dokumentu wypożyczenia z naliczaniem jednostek rozliczeniowych.
    /// </summary>
    public class ucRentedDocumentLines : ucDeliveries
    {
        // --- Stałe nazw kolumn ---
        private const string COL_PriceNet = "Cena netto";
        private const string COL_PriceGross = "Cena brutto";
        private const string COL_RentalUnit = "Jednostka rozliczeniowa";
        private const string COL_DeclaredUnitsCount = "Ilość jednostek";
        /// <summary>
        /// Backing flag for EnableChangeUnitsCount. It is read again by SetGrossValue, which does
        /// nothing while the flag is false.
        /// </summary>
        private bool m_enableChangeUnitsCount;

        public bool EnableChangeUnitsCount
        {
            get => m_enableChangeUnitsCount;
            // When the units column is missing, only the flag is stored. Otherwise the column is
            // made visible. While editing is on, it is writable and tinted MistyRose. Turning
            // editing off restores the template's back colour and overwrites every row with a
            // freshly computed count, so any units typed by hand are lost.
            set
            {
                m_enableChangeUnitsCount = value;

                if (!DgvDeliveries.Columns.Contains(COL_DeclaredUnitsCount)) return;
                DgvDeliveries.Columns[COL_DeclaredUnitsCount].ReadOnly = !m_enableChangeUnitsCount;
                DgvDeliveries.Columns[COL_DeclaredUnitsCount].Visible = true;

                Color color = Color.MistyRose;
                if (!m_enableChangeUnitsCount)
                {
                    color = DgvDeliveries.Columns[COL_DeclaredUnitsCount].CellTemplate.Style.BackColor;
                }
                for (int i = 0; i < DgvDeliveries.Rows.Count; i++)
                {
                    DgvDeliveries[COL_DeclaredUnitsCount, i].Style.BackColor = color;
                }

                if (!m_enableChangeUnitsCount)
                {
                    foreach (DataGridViewRow row in DgvDeliveries.Rows)
                    {
                        row.Cells[COL_DeclaredUnitsCount].Value = CalculateRentalUnitCount(row);
                    }
                }
            }
        }

        public ucRentedDocumentLines()
        {
        }

        /// <summary>
        /// Maps each row's ID to its declared units count. A cell holding anything other than a
        /// decimal, including null or a boxed int, is read as zero. A repeated ID keeps the value
        /// from the later row.
        /// </summary>
        public Dictionary<int, decimal> UnitsCountsMap
        {
            get
            {
                var result = new Dictionary<int, decimal>();
                for (int i = 0; i < DgvDeliveries.Rows.Count; i++)
                {
                    int id = (int)DgvDeliveries[COL_ID, i].Value;

                    var unitsValue = DgvDeliveries[COL_DeclaredUnitsCount, i].Value;
                    if (!(unitsValue is decimal))
                        unitsValue = decimal.Zero;

                    result[id] = (decimal)unitsValue;
                }
                return result;
            }
        }

        /// <summary>
        /// Raised by OnCellValueChanged after the user changes a units cell, once a negative entry
        /// has been clamped to zero.
        /// </summary>
        public event EventHandler RentalUnitsCountChanged;

        // =========================================================
        // SETUP GRID COLUMNS
        // =========================================================
        protected override void VerifyColumns()
        {
            // Only these six columns are checked. The rental unit and units count columns are
            // still indexed directly in PrepareDGC and elsewhere.
            if (!DgvDeliveries.Columns.Contains(COL_PriceNet)) throw new Exception("No column PRICE NET in SQL query for deliveries.");
            if (!DgvDeliveries.Columns.Contains(COL_PriceGross)) throw new Exception("No column PRICE GROSS in SQL query for deliveries.");
            if (!DgvDeliveries.Columns.Contains(COL_EDIT)) throw new Exception("No column EDIT in SQL query for deliveries.");
            if (!DgvDeliveries.Columns.Contains(COL_QUANTITY)) throw new Exception("No column QUANTITY in SQL query for deliveries.");
            if (!DgvDeliveries.Columns.Contains(COL_ID)) throw new Exception("No column ID in SQL query for deliveries.");
            if (!DgvDeliveries.Columns.Contains(COL_DOC_NR)) throw new Exception("No column DOC NR in SQL query for deliveries.");
        }

        protected override void PrepareDGC()
        {
            base.PrepareDGC();

            // With VAT off, only one price column stays visible, chosen by PricesMode, and it
            // takes the generic price header. With VAT on, both net and gross stay visible. When
            // rental costs are not calculated, all four rental columns are hidden.
            if (Ustawienia.CalculateRentalCosts)
            {
                if (!Ustawienia.UseVat)
                {
                    if (Ustawienia.PricesMode == PricesModes.Netto)
                    {
                        DgvDeliveries.Columns[COL_PriceGross].Visible = false;
                        DgvDeliveries.Columns[COL_PriceNet].HeaderText = T.R(COL_PRICE);
                    }
                    else
                    {
                        DgvDeliveries.Columns[COL_PriceNet].Visible = false;
                        DgvDeliveries.Columns[COL_PriceGross].HeaderText = T.R(COL_PRICE);
                    }
                }
            }
            else
            {
                DgvDeliveries.Columns[COL_PriceGross].Visible = false;
                DgvDeliveries.Columns[COL_PriceNet].Visible = false;
                DgvDeliveries.Columns[COL_RentalUnit].Visible = false;
                DgvDeliveries.Columns[COL_DeclaredUnitsCount].Visible = false;
            }
        }

        /// <summary>
        /// Sums units × price × pieces over all rows, with unreadable cells converted by
        /// SafeConverter. For example, a row with 3 units, net price 10 and 2 pieces adds 60 to
        /// valueNet. The method returns true in every case.
        /// </summary>
        public bool CalculateReturnValues(DateTime returnDate, out decimal valueNet, out decimal valueGross)
        {
            valueNet = valueGross = decimal.Zero;
            foreach (DataGridViewRow row in DgvDeliveries.Rows)
            {
                int doclID = (int)row.Cells[COL_ID].Value;
                decimal piecesCount = SafeConverter.ToDec(row.Cells[COL_EDIT].Value);
                decimal quantity = SafeConverter.ToDec(row.Cells[COL_QUANTITY].Value);
                decimal priceNet = SafeConverter.ToDec(row.Cells[COL_PriceNet].Value);
                decimal priceGross = SafeConverter.ToDec(row.Cells[COL_PriceGross].Value);

                var depNet = db.SqlDecQ("SELECT DepositNet FROM dbo.RentalDocumentLines WHERE IDRelatedDocumentLine = @ElementID", new SqlParameter("@ElementID", doclID)) == -1;
                var depGross = db.SqlDecQ("SELECT DepositGross FROM dbo.RentalDocumentLines WHERE IDRelatedDocumentLine = @ElementID", new SqlParameter("@ElementID", doclID)) == -1;

                decimal unitsCount = SafeConverter.ToDec(row.Cells[COL_DeclaredUnitsCount].Value);

                valueNet += unitsCount * priceNet * piecesCount;
                valueGross += unitsCount * priceGross * piecesCount;
            }
            return true;
        }

        protected override List<Delivery> FromGrid()
        {
            var result = new List<Delivery>();
            // A grid with no rows or no columns yields an empty list without touching any cell.
            if (DgvDeliveries.Rows.Count == 0 || DgvDeliveries.Columns.Count == 0)
                return result;

            try
            {
                foreach (DataGridViewRow row in DgvDeliveries.Rows)
                {
                    string docNr = "";
                    if (DgvDeliveries.Columns.Contains(COL_DOC_NR))
                        docNr = row.Cells[COL_DOC_NR].Value?.ToString() ?? "";

                    string series = "";
                    if (DgvDeliveries.Columns.Contains(COL_SERIES))
                        series = row.Cells[COL_SERIES].Value?.ToString() ?? "";

                    DateTime journalDate = db.ERROR_DATE;
                    if (DgvDeliveries.Columns.Contains(COL_DOC_DATE))
                        journalDate = Logika.Helpers.TypeHelper.ToDateTime(row.Cells[COL_DOC_DATE].Value);

                    DateTime expireDate = db.ERROR_DATE;
                    if (DgvDeliveries.Columns.Contains(COL_EXPIRE_DATE))
                        expireDate = Logika.Helpers.TypeHelper.ToDateTime(row.Cells[COL_EXPIRE_DATE].Value);

                    // A declared pieces value that is not a decimal becomes zero. ID, net price
                    // and quantity are cast directly, so a null or mistyped cell there throws and
                    // lands in the catch below.
                    var editDeclared = row.Cells[COL_EDIT].Value is decimal ? (decimal)row.Cells[COL_EDIT].Value : decimal.Zero;

                    var delivery = new Delivery(
                        (int)row.Cells[COL_ID].Value,
                        docNr,
                        journalDate,
                        series,
                        expireDate,
                        (decimal)row.Cells[COL_PriceNet].Value,
                        editDeclared,
                        (decimal)row.Cells[COL_QUANTITY].Value
                    );

                    if (DgvDeliveries.Columns.Contains(COL_LOCATION_CODE))
                        delivery.LocationCode = row.Cells[COL_LOCATION_CODE].Value?.ToString() ?? "";
                    if (DgvDeliveries.Columns.Contains(COL_LOCATION_NAME))
                        delivery.LocationName = row.Cells[COL_LOCATION_NAME].Value?.ToString() ?? "";

                    result.Add(delivery);
                }
            }
            catch (Exception ex)
            {
                // Each row read before the failure is already in the list when the error is
                // reported.
                System.Diagnostics.Trace.TraceError("Delivery.FromGrid: Niepoprawna struktura grid-a 'Dostawy':" + ex);
                ExceptionHelper.ThrowLMExceptionSoft("Niepoprawna struktura grid-a 'Dostawy': " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Works out the units from the row's document date to this control's Date, using the
        /// rental unit linked to the line. It returns zero when the date cell is not a DateTime,
        /// when the query gives -1, or when no RentalUnit is found. A unit with zero minutes also
        /// gives zero units.
        /// </summary>
        private decimal CalculateRentalUnitCount(DataGridViewRow row)
        {
            int rdlID = (int)row.Cells[COL_ID].Value;
            var rentalServiceEventDateObj = row.Cells[COL_DOC_DATE].Value;

            if (!(rentalServiceEventDateObj is DateTime))
                return decimal.Zero;

            DateTime rentalServiceEventDate = (DateTime)rentalServiceEventDateObj;
            int rentalUnitID = db.SqlIntQ("SELECT IDRentalUnit FROM dbo.RentalDocumentLines WHERE IDRelatedDocumentLine = @ElementID", new SqlParameter("@ElementID", rdlID));

            if (rentalUnitID == -1)
                return decimal.Zero;

            RentalUnit rentalUnit = RentalUnitsDAO.Instance.GetRentalUnit(rentalUnitID);
            if (rentalUnit == null)
                return decimal.Zero;

            TimeSpan span = this.Date.Subtract(rentalServiceEventDate);

            decimal units = 0;
            if (rentalUnit.Minutes != 0)
                units = (decimal)span.TotalMinutes / rentalUnit.Minutes;

            // Example: a 60-minute unit and 150 minutes elapsed give 2.5. FullUnits floors this to
            // 2; otherwise it is rounded up to 3.
            if (rentalUnit.FullUnits)
                units = Math.Floor(units);
            else
                units = Math.Ceiling(units);

            return units;
        }

        protected override void ShowContextMenu(int elementID, DataGridViewCellMouseEventArgs e) { }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            // A RowIndex of -1 means the header changed. After that, only edits in the units
            // column go on to the clamp and the event.
            if (e.RowIndex == -1) return;

            if (e.ColumnIndex != DgvDeliveries.Columns[COL_DeclaredUnitsCount].Index)
                return;

            if (SafeConverter.ToDec(DgvDeliveries.Rows[e.RowIndex].Cells[COL_DeclaredUnitsCount].Value) < 0)
                DgvDeliveries.Rows[e.RowIndex].Cells[COL_DeclaredUnitsCount].Value = 0;

            RentalUnitsCountChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Spreads valueGross over the rows so the gross formula in CalculateReturnValues gives it
        /// back. Example: pieces 2 at price 50 and 1 at price 100 give count 3, so the units are
        /// 300/3/50 = 2 and 300/3/100 = 1. Then 2×50×2 + 1×100×1 = 300.
        /// </summary>
        internal decimal SetGrossValue(decimal valueGross)
        {
            if (!EnableChangeUnitsCount)
                return valueGross;

            decimal count = 0;
            for (int i = 0; i < DgvDeliveries.Rows.Count; i++)
            {
                var row = DgvDeliveries.Rows[i];
                // Only rows with a positive gross price count toward the divisor.
                if (SafeConverter.ToDec(row.Cells[COL_PriceGross].Value) > 0)
                    count += SafeConverter.ToDec(row.Cells[COL_EDIT].Value);
            }

            if (count == 0) return 0; // Zabezpieczenie przed dzieleniem przez 0

            for (int i = 0; i < DgvDeliveries.Rows.Count; i++)
            {
                var row = DgvDeliveries.Rows[i];
                decimal priceGross = SafeConverter.ToDec(row.Cells[COL_PriceGross].Value);
                decimal editDeclared = SafeConverter.ToDec(row.Cells[COL_EDIT].Value);

                // Rows with zero price or zero pieces keep their existing units value.
                if (priceGross == 0 || editDeclared == 0)
                    continue;

                row.Cells[COL_DeclaredUnitsCount].Value = valueGross / count / priceGross;
            }
            return valueGross;
        }
    }
}
