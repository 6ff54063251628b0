/*
 * Imports articles with their opening stock from a spreadsheet, one row at a time, through the
 * ImportRow hook of the base import form. Each row is validated, and its unit, warehouse, group,
 * VAT rate, supplier and location are looked up or created. The item is then found or inserted,
 * and its stock is recorded either as a serial number on an initial-stock element or as an
 * opening-balance document element. The custom identification column picked in the options dialog
 * is state shared by IsColumnRequired and ImportRow: it changes which columns are required and how
 * existing items are matched.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Synchronization;
using System.Collections.Generic;
using magazyn.Forms.Import;

namespace magazyn.Forms.Articles
{
    /// <summary>
    /// Import towarów wraz ze stanami magazynowymi
    /// </summary>
    class frmImportArticlesWithStock : frmImportBase
    {
        /// <summary>
        /// Adds nothing to the base behaviour; it only delegates.
        /// </summary>
        protected override bool PreImport(Dictionary<string, int> mapColumnToIndex)
        {
            return base.PreImport(mapColumnToIndex);
        }

        /// <summary>
        /// One opening-balance DAO reused for every row, both to find or create the opening balance
        /// and as the target passed to AddDocumentElement.
        /// </summary>
        OpeningBalanceDAO m_dao = new OpeningBalanceDAO();
        /// <summary>
        /// Read once in the constructor and used as the VAT rate of every opening-balance element,
        /// whatever the row's own VAT column holds.
        /// </summary>
        int m_defaultVatRateID = -1;

        /// <summary>
        /// When null, items are matched by name, barcode, unit and group; when set through
        /// OnBtnOptionsClicked, items are matched only by this column's value.
        /// </summary>
        DedicatedColumn m_customItemIdentColumn = null;

        public frmImportArticlesWithStock()
          : base(SzablonyImportu.TowaryZeStanami())
        {
            m_defaultVatRateID = VatHelper.Instance.GetDefaultVatRateID();

            this.BtnOpenText = T.R("1. Wczytaj listę Towarów z pliku Microsoft Excel");
            this.BtnImportText = T.R("3. Import Towarów");
            this.LblMessageText = T.R("2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą " +
              "chcesz zaimportować wybierz z listy poniżej pole:");
            this.Text = T.R("Import towarów ze stanami");
            this.Icon = Properties.Resources.importuj_towary_ze_stanami1;
            this.ShowBtnOptions = true;
        }

        /// <summary>
        /// Returns false after showing a warning when the row is skipped, and true when it was
        /// imported or matched. Nothing is written to the database before every validation up to
        /// the barcode uniqueness check has passed, apart from new units, groups, VAT rates and
        /// locations.
        /// </summary>
        protected override bool ImportRow(int rowIndex, Dictionary<string, object> mapMetaColumnToValue)
        {
            string name = CellValueToString("Nazwa", mapMetaColumnToValue);
            string barcode = CellValueToString("KodKreskowy", mapMetaColumnToValue);
            string unit = CellValueToString("IDJednostkiMiary", mapMetaColumnToValue);
            string group = CellValueToString("IDGrupyTowarow", mapMetaColumnToValue);
            decimal quantity = CellValueToDecimal("StanPoczatkowy", mapMetaColumnToValue, 0);
            decimal initialPrice = CellValueToDecimal("CenaPoczatkowa", mapMetaColumnToValue, 0);
            decimal purchasePrice = CellValueToDecimal("CenaZakupu", mapMetaColumnToValue, 0);
            decimal price = CellValueToDecimal("CenaSprzedazy", mapMetaColumnToValue, 0);
            decimal defaultMargin = CellValueToDecimal("DomyslnaMarza", mapMetaColumnToValue, 0);
            decimal minStock = CellValueToDecimal("StanMinimalny", mapMetaColumnToValue, 0);
            decimal maxStock = CellValueToDecimal("StanMaksymalny", mapMetaColumnToValue, 0);
            string remarks = CellValueToString("Uwagi", mapMetaColumnToValue);
            // Read without a default; a value of -1 makes the VAT logic below take the default
            // rate instead of looking one up.
            decimal vatRateValue = CellValueToDecimal("IDVatRate", mapMetaColumnToValue);
            string suppliername = CellValueToString("IDDostawcy", mapMetaColumnToValue);
            string image = CellValueToString("Zdjecie", mapMetaColumnToValue);
            bool service = CellValueToBool("Usluga", mapMetaColumnToValue);
            bool product = CellValueToBool("Produkt", mapMetaColumnToValue);
            string serialNumber = CellValueToString("SerialNumber", mapMetaColumnToValue);
            string warehouse = CellValueToString("Warehouse", mapMetaColumnToValue);
            string locationCode = CellValueToString("KodLokalizacji", mapMetaColumnToValue);
            string locationName = CellValueToString("NazwaLokalizacji", mapMetaColumnToValue);
            string series = CellValueToString("NumerSerii", mapMetaColumnToValue);
            DateTime valDate = CellValueToDate("DataWażności", mapMetaColumnToValue);

            // Dodatkowe ustawienie do identyfikacji towaru
            string customIdentValue = null;
            if (m_customItemIdentColumn != null)
                customIdentValue = CellValueToString(m_customItemIdentColumn.Column, mapMetaColumnToValue);

            // Ostatnie, ale nadal ważne sprawdzenia poprawności danych
            if (m_customItemIdentColumn == null && Str.IsEmpty(name) && Str.IsEmpty(barcode) ||
                m_customItemIdentColumn != null && Str.IsEmpty(customIdentValue))
            {
                MsgBox.ShowWarning("Brak danych dotyczących towaru w wierszu @1. Pomijam wiersz.",
                  rowIndex);
                return false;
            }

            // An unknown unit name is added as a new unit; an empty unit leaves -1 and the row is
            // skipped below.
            int unitID = UnitOfMeasureDAO.Instance.GetUnitID(unit);
            if (unitID == -1 && !Str.IsEmpty(unit))
                unitID = UnitOfMeasureDAO.Instance.AddUnit(unit);

            if (unitID == -1)
            {
                MsgBox.ShowWarning("Brak danych dotyczących jednostki towaru w wierszu @1. Pomijam wiersz.",
                  rowIndex);
                return false;
            }

            // Zero prices are accepted; only negative values reject the row.
            if (initialPrice < 0 || purchasePrice < 0 || price < 0)
            {
                MsgBox.ShowWarning("Błąd w wierszu @1: cena nie może być liczbą ujemną.",
                  rowIndex);
                return false;
            }

            if (quantity < 0)
            {
                MsgBox.ShowWarning("Błąd w wierszu @1: ilość nie może być liczbą ujemną.",
                    rowIndex);
                return false;
            }

            // Defaults to the current warehouse; a warehouse name that matches nothing silently
            // keeps the current one.
            int warehouseID = Magazyny.AktualnyMagazyn.Id;

            if (!Str.IsEmpty(warehouse))
            {
                int overridingWarehouseID = SelvaRioDAO.Instance.FindWarehouseByName(warehouse);
                if (overridingWarehouseID != -1)
                    warehouseID = overridingWarehouseID;
            }

            int groupID = -1;
            // Groups are resolved or created within the chosen warehouse; an empty group stays -1
            // and is written as a nullable value.
            if (!Str.IsEmpty(group))
                groupID = ItemGroupsDAO.Instance.GetOrCreate(group, warehouseID);

            int vatRateID = -1;
            // With VAT disabled the rate stays -1. A value that matches no existing rate is added
            // using its own text as both labels, e.g. 23 becomes a rate named "23".
            if (Ustawienia.UseVat)
            {
                if (vatRateValue != -1)
                {
                    int id = VatHelper.Instance.FindVatRateIDByValue(vatRateValue);

                    if (id != -1)
                        vatRateID = id;
                    else
                        vatRateID = VatHelper.Instance.AddVatRate(vatRateValue.ToString(), vatRateValue.ToString(), vatRateValue, false);
                }
                else
                    vatRateID = VatHelper.Instance.GetDefaultVatRateID();
            }
                       
            int defaultsupplierid = -1;
            // An unknown supplier name leaves the item without a default supplier rather than
            // skipping the row.
            if (!Str.IsEmpty(suppliername))
            {
                int supplierid = ContractorDAO.Instance.FindContractorByName(suppliername);
                if (supplierid != -1)
                    defaultsupplierid = supplierid;
            }

            byte[] imageBytes = null;
            if (!Str.IsEmpty(image))
                imageBytes = LoadImage(image);

            int locationID = -1;

            // The location is looked up by code first, then by name, and is created with both
            // values if neither lookup finds it, always within the resolved warehouse.
            if (Ustawienia.WarehouseLocations)
            {
                if (!Str.IsEmpty(locationCode) || !Str.IsEmpty(locationName))
                {
                    int l = -1;
                    if (!Str.IsEmpty(locationCode))
                        l = LocationDAO.Instance.GetLocatioByCode(locationCode, warehouseID);

                    if (l == -1 && !Str.IsEmpty(locationName))
                        l = LocationDAO.Instance.GetLocatioByName(locationName, warehouseID);

                    if (l == -1)
                        l = LocationDAO.Instance.AddLocation(locationCode, locationName, warehouseID);

                    if (l != -1)
                        locationID = l;
                }
            }

            // Dla towarów wymagających splecyfikowania serial numbera stan 
            // początkowy powinien być zerowy - uzupełniony zostanie poniżej.
            if (Ustawienia.NumerySeryjne && !Str.IsEmpty(serialNumber))
                quantity = 0;


            // Stays -1 when no existing item matches, which sends the row into the insert branch.
            int itemID = -1;

            // Próba znalezienia towaru - taka sama jak w dopasowaniach w wizytatorze
            if (m_customItemIdentColumn != null)
            {
                itemID = ArticlesDAO.Instance.CustomItemIdentification(m_customItemIdentColumn.Column,
                  customIdentValue, warehouseID);
            }
            else
            {
                itemID = ArticlesDAO.Instance.FindItem(name,
                  barcode, unitID, warehouseID, groupID);
            }

            // Wprowadzanie towarów nie istniejących. 
            if (Ustawienia.ItemBarcodeUniqueness && !Str.IsEmpty(barcode) && !ArticlesDAO.Instance.VerifyBarcodeUniqueness(barcode, warehouseID, itemID))
            {
                MsgBox.ShowWarning("Towar kodzie @1 już istnieje.", barcode);
                return false;
            }

            // Only unmatched rows create an item; a matched item keeps its stored prices, limits
            // and dedicated fields, and only its stock is added below.
            if (itemID == -1)
            {
                // The type is set explicitly because the value is null whenever no image was
                // loaded.
                SqlParameter image2 = new SqlParameter("@Zdjecie", SqlUtils.NullableObj(imageBytes));
                image2.SqlDbType = System.Data.SqlDbType.Image;

                itemID = db.SqlInt("Towar.InsertFull.sql",
                    new SqlParameter("@Nazwa", name),
                    new SqlParameter("@KodKreskowy", SqlUtils.Nullable(barcode)),
                    new SqlParameter("@IDJednostkiMiary", unitID),
                    new SqlParameter("@IDMagazynu", warehouseID),
                    new SqlParameter("@IDGrupyTowarow", SqlUtils.Nullable(groupID)),
                    new SqlParameter("@CenaZakupu", purchasePrice),
                    new SqlParameter("@CenaSprzedazy", price),
                    new SqlParameter("@DomyslnaMarza", defaultMargin),
                    new SqlParameter("@StanMinimalny", minStock),
                    new SqlParameter("@StanMaksymalny", maxStock),

                    new SqlParameter("@StanPoczatkowy", quantity),
                    new SqlParameter("@CenaPoczatkowa", initialPrice),

             image2,
                    new SqlParameter("@Usluga", service),
                    new SqlParameter("@Produkt", product),
                    new SqlParameter("@IDVatRate", SqlUtils.Nullable(vatRateID)),
                    new SqlParameter("@Uwagi", SqlUtils.Nullable(remarks)),
                    new SqlParameter("@IDDostawcy", SqlUtils.Nullable(defaultsupplierid)));

                // The insert script's result of -1 is treated as failure and reported with the
                // database's last error.
                if (itemID == -1)
                {
                    MsgBox.ShowWarning("Błąd podczas tworzenia towaru w linii @1: @2",
                        rowIndex, db.LastError);

                    return false;
                }

                // Dedicated columns and synchronization are applied only to newly created items,
                // after the insert has returned a valid ID.
                UpdateDedicatedFields(rowIndex, itemID, mapMetaColumnToValue);
                new LMSynchronizedItem().SynchronizeAdd(itemID);
            }

            // Serial-numbered rows add stock through the serial number alone; quantity is not used
            // in this branch.
            if (Ustawienia.NumerySeryjne && !Str.IsEmpty(serialNumber))
            {
                if (!SerialNumbersDAO.Instance.AllowSerials(itemID))
                {
                    MsgBox.ShowWarning("Towar z wiersza @1 nie akceptuje numerów seryjnych. Pomijam wiersz.", rowIndex);
                    return false;
                }


                try
                {
                    // The existing serial list is read before it is deleted and then saved with
                    // the new number appended, so earlier rows' numbers on the same element are
                    // kept. Reversing the read and delete would lose them.
                    int elementID = ArticlesDAO.Instance.IterateInitialStock(itemID, valDate, series);
                    List<string> serialNumbers = SerialNumbersDAO.Instance.GetSerialNumbers(elementID);
                    serialNumbers.Add(serialNumber);
                    SerialNumbersDAO.Instance.DeleteSerialNumbers(elementID);
                    SerialNumbersDAO.Instance.SaveSerialNumbers(elementID, serialNumbers);
                    UpdateElementLocationAndSeries(elementID, itemID, locationID, series, valDate);
                }
                catch (Exception x)
                {
                    MsgBox.ShowWarning("Nie udało się zapisać numeru seryjnego z wiersza @1: @2", rowIndex, x.Message);
                    return false;
                }

                // Runs only after the serial number has been saved, because the dedicated values
                // are stored against that number.
                UpdateSerialNumberDedicatedFields(rowIndex, itemID, serialNumber, mapMetaColumnToValue);
            }

            else
            {
                // Rows with zero quantity add no stock.
                if (quantity > 0)
                {
                    // When no opening balance exists, one is created and its element for this
                    // warehouse and item is looked up. If that element is found, only its
                    // location, series and expiry are updated. When an opening balance already
                    // exists, elementID stays -1 and a new element with the row's quantity is
                    // added.
                    int obid = m_dao.GetMostRecentOB(DateTime.Now, Magazyny.AktualnyMagazyn.Id);
                    int elementID = -1;

                    if (obid == -1)
                    {
                        obid = m_dao.CreateOpeningBalance(itemID, Ustawienia.IdUzytkownika);
                        elementID = db.SqlInt("ElementuRuchuMagazynowego.ElementBO.sql",
                          new SqlParameter("@IDMagazynu", warehouseID),
                          new SqlParameter("@ItemID", itemID));
                    }

                    if (elementID == -1)
                    {
                        // The initial price is passed for both price arguments, and the VAT rate
                        // is the default read in the constructor.
                        ImportManager.Instance.AddDocumentElement(m_dao,
                          RRM.BilansOtwarcia,
                          obid, // id dokumentu
                          itemID, // id towaru
                          quantity, // ilość towarue
                          initialPrice, // cena netto
                          initialPrice,
                          m_defaultVatRateID,
                          "",
                          locationID,
                          valDate,
                          -1, // lotID
                          series, // seria
                          ImportContext.Empty);
                    }

                    else
                        UpdateElementLocationAndSeries(elementID, itemID, locationID, series, valDate);
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the resolved location and, when series tracking is enabled, the series and
        /// expiry date to an existing stock element. A location of -1 leaves the element's location
        /// untouched.
        /// </summary>
        private void UpdateElementLocationAndSeries(int elementID, int itemID, int locationID, string series, 
            DateTime validityDate)
        {
            if (locationID != -1)
            {
                db.SqlNonQuery("ElementuRuchuMagazynowego.UpdateLocation.sql",
                    new SqlParameter("@IDElementu", elementID),
                    new SqlParameter("@IDWarehouseLocation", locationID));
            }

            if (Ustawienia.Serie)
            {
                // Data ważności została prawdopodobnie sprawdzona już we frmImport
                if (validityDate == db.ERROR_DATE)
                {
                    int days = ArticlesDAO.Instance.GetDefaultExpireDays(itemID);
                    if (days != -1)
                        validityDate = DateTime.Now.AddDaysSafe(days);
                }

                if (!string.IsNullOrEmpty(series))
                {
                    db.SqlNonQuery("ElementuRuchuMagazynowego.UpdateSeries.sql",
                        new SqlParameter("@Series", series),
                        new SqlParameter("@IDElementu", elementID));
                }

                if (validityDate != db.ERROR_DATE)
                {
                    db.SqlNonQuery("ElementuRuchuMagazynowego.UpdateExpireDate.sql",
                        new SqlParameter("@ExpireDate", validityDate),
                        new SqlParameter("@IDElementu", elementID));
                }
            }
        }

        /// <summary>
        /// Copies values for serial-number dedicated columns found in the row, converted to their
        /// SQL string form, and saves them for this serial number and item. The column list is
        /// matched by column name against the row's keys.
        /// </summary>
        private void UpdateSerialNumberDedicatedFields(int rowIndex, int itemID, string serialNumber, Dictionary<string, object> mapMetaColumnToValue)
        {
            // Pobranie dedykowanych pól serial numbera (Numer seryjny > Dodatkowe informacje):
            var dedicatedColumns = DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true);
            var values = new Dictionary<DedicatedColumn, object>();

            foreach (DedicatedColumn dc in dedicatedColumns)
            {
                if (mapMetaColumnToValue.ContainsKey(dc.Column))
                    values.Add(dc, SqlUtils.ObjectToSqlString(mapMetaColumnToValue[dc.Column]));
            }

            // Nie wykonuje SQL Query jeżeli jest brak kolumn
            if (values.Count > 0)
                SerialNumbersDAO.Instance.SaveSerialNumbersDedicatedColumns(serialNumber, values, itemID);
        }

        private bool UpdateDedicatedFields(int rowIndex, int itemID, Dictionary<string, object> mapMetaColumnToValue)
        {
            var dedicatedColumns = DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar", true);
            string sql = "";
            List<SqlParameter> parameters = new List<SqlParameter>();

            foreach (DedicatedColumn dc in dedicatedColumns)
            {
                if (dc.Type == "ItemLink" || dc.Type == "AccountLink")
                    continue;

                // Ponieważ w Towar.InsertFull.sql są jedne z dedyk kolumn - warunek na tą listę:
                if (!mapMetaColumnToValue.ContainsKey(dc.Column))
                    continue;

                object sqlValue = DBNull.Value;

                if (dc.Type == "Bool")
                {
                    sqlValue = CellValueToBool(dc.Column, mapMetaColumnToValue);
                }
                else if (dc.Type == "Date")
                {
                    DateTime date = CellValueToDate(dc.Column, mapMetaColumnToValue);
                    // An unreadable or empty date is written as NULL.
                    if (date != db.ERROR_DATE)
                        sqlValue = date;
                }
                else if (dc.Type == "Decimal")
                {
                    // Empty decimal cells are written as 0, not NULL.
                    decimal value = CellValueToDecimal(dc.Column, mapMetaColumnToValue, 0);
                    sqlValue = value;
                }
                else
                {
                    // A null string is replaced by DBNull so the parameter sends NULL.
                    sqlValue = (object)CellValueToString(dc.Column, mapMetaColumnToValue) ?? DBNull.Value;
                }

                // Parameter names follow the list count, so they stay unique and sequential: @p0,
                // @p1, and so on.
                string paramName = "@p" + parameters.Count;
                parameters.Add(new SqlParameter(paramName, sqlValue));
                sql += dc.Column + " = " + paramName + ",";
            }

            // Removes the trailing comma; when no column was collected the string stays empty and
            // no query is run.
            sql = sql.TrimEnd(',');

            if (!Str.IsEmpty(sql))
            {
                sql = "UPDATE Towar SET " + sql + " WHERE IDTowaru = @ID";
                parameters.Add(new SqlParameter("@ID", itemID));

                if (!db.SqlNonQueryQ(sql, parameters.ToArray()))
                {
                    MsgBox.ShowWarning("Błąd podczas importu kolumn dedykowanych towaru w linii @1: @2",
                        rowIndex, db.LastError);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The dialog starts from the current custom column, and the value is replaced only when
        /// the user confirms with OK.
        /// </summary>
        protected override void OnBtnOptionsClicked()
        {
            frmImportOptions form = new frmImportOptions(m_customItemIdentColumn);
            if (form.ShowDialog(this) == DialogResult.OK)
                m_customItemIdentColumn = form.CustomIdentColumn;
        }

        /// <summary>
        /// With a custom identification column, name, barcode and unit are no longer required, and
        /// the custom column becomes required; otherwise the column's metadata flag decides.
        /// ImportRow still skips rows whose unit is empty.
        /// </summary>
        protected override bool IsColumnRequired(MetaDaneKolumn colMeta)
        {
            if (m_customItemIdentColumn != null)
            {
                // Przy innym wyszukiwaniu pomija wymagani Kol.Nazwa, KodKreskowy
                if (Str.InNoCase(colMeta.Kolumna, "Nazwa", "KodKreskowy", "IDJednostkiMiary"))
                    return false;

                if (colMeta.Kolumna == m_customItemIdentColumn.Column)
                    return true;
            }

            return colMeta.Wymagane;
        }
    }
}
