/*
 * Turns each mapped spreadsheet row into a discount, matched by name. A row with no name is
 * skipped without a log entry. An unknown type or a threshold type is logged and the row is
 * rejected. When no discount has that name, an empty one is created and loaded first. The row's
 * dates, type and value are then written over the found or created discount and saved.
 */
namespace magazyn.Forms.Discounts
{
    using magazyn.Commons.Utils;
    using magazyn.Forms.Import;
    using magazyn.Logika.DAO;
    using magazyn.Logika.Model.Discounts;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Imports discounts from an Excel sheet: name, period, type and value. A discount whose name
    /// already exists is updated; a new one covers no items and no contractors until they are
    /// chosen in the discount editor.
    /// </summary>
    internal class frmDiscountsImport : frmImportBase
    {
        public frmDiscountsImport(MetaDane metaDane)
            : base(metaDane)
        {
            BtnOpenText = T.R("1. Wczytaj listę rabatów z pliku Microsoft Excel");
            BtnImportText = T.R("3. Import rabatów");
            LblMessageText = T.R("2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:");

            Text = T.R("Import rabatów");
        }

        protected override bool ImportRow(int rowIndex, Dictionary<String, Object> mapMetaColumnToValue)
        {
            // Returning false with no AddErrorLog skips blank rows silently.
            string name = CellValueToString("Nazwa", mapMetaColumnToValue);
            if (Str.IsEmpty(name))
                return false;

            DiscountValueTypes type;
            if (!TryParseType(CellValueToString("Typ", mapMetaColumnToValue), out type))
            {
                AddErrorLog(rowIndex, Str.FormatMessage(T.R("Nieznany typ rabatu: @1"), CellValueToString("Typ", mapMetaColumnToValue)));
                return false;
            }

            // Threshold discounts need their thresholds, which a sheet row cannot hold.
            if (type == DiscountValueTypes.Threshold)
            {
                AddErrorLog(rowIndex, T.R("Rabatów progowych nie można importować."));
                return false;
            }

            // The name is the only key. If a discount with this name already exists, its dates,
            // type and value are overwritten.
            Discount discount = DiscountDAO.Instance.FindDiscount(name);
            if (discount == null)
            {
                int id = DiscountDAO.Instance.CreateEmptyDiscount();
                // -1 marks a failed insert, and the database error text is logged for this row.
                if (id == -1)
                {
                    AddErrorLog(rowIndex, db.LastError);
                    return false;
                }
                discount = DiscountDAO.Instance.LoadDiscount(id);
            }

            discount.Name = name;
            discount.StartDate = CellValueToDate("DataPoczątkowa", mapMetaColumnToValue);
            discount.EndDate = CellValueToDate("DataKońcowa", mapMetaColumnToValue);
            discount.ValueType = type;
            discount.Value = CellValueToDecimal("Wartość", mapMetaColumnToValue);

            DiscountDAO.Instance.SaveDiscount(discount);
            return true;
        }

        /// <summary>
        /// Takes the enum name or the Polish word: "procent"/"%", "wartość"/"kwota", "cena".
        /// </summary>
        private static bool TryParseType(string text, out DiscountValueTypes type)
        {
            // A null cell counts as empty. Lower-casing lets the prefix checks below ignore case,
            // so "Kwota" and "KWOTA" both give Value.
            text = (text ?? "").Trim().ToLower();
            // Enum.TryParse also accepts numeric strings, and IsDefined rejects numbers that no
            // member has. "threshold" parses here and is rejected later by ImportRow.
            if (Enum.TryParse(text, true, out type) && Enum.IsDefined(typeof(DiscountValueTypes), type))
                return true;

            // The prefix checks accept word endings and the spelling without diacritics. For
            // example, "wartosc" matches "warto" and gives Value, and "cena netto" matches "cen"
            // and gives Price. Any other text returns false.
            if (text.StartsWith("procent") || text == "%")
                type = DiscountValueTypes.Percent;
            else if (text.StartsWith("warto") || text.StartsWith("kwot"))
                type = DiscountValueTypes.Value;
            else if (text.StartsWith("cen"))
                type = DiscountValueTypes.Price;
            else
                return false;
            return true;
        }
    }
}
