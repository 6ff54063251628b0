/*
 * Updates dedicated-column values of existing serial numbers from a mapped Excel file, building on
 * frmImportBase with the NumerySeryjne_Aktualizacja template. PreImport checks the column mapping,
 * ImportRow handles a row, and PostImport logs and reports the count. For each row, the code finds
 * the articles the serial number belongs to. Depending on Ustawienia.SerialsUniqueness, it matches
 * either by item identity across warehouses or by the serial number alone. It then writes the
 * mapped dedicated columns for every article found.
 */
using magazyn.Commons.Utils;
using magazyn.Forms.Import;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.DedicatedColumns;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace magazyn.Forms.PriceLists
{
    class frmUpdateSerials : frmImportBase
    {
        public frmUpdateSerials() : base(SzablonyImportu.NumerySeryjne_Aktualizacja())
        {
            BtnOpenText = T.R("1. Wczytaj listę numerów seryjnych z pliku Microsoft Excel");
            BtnImportText = T.R("3. Aktualizacja numerów seryjnych");
            LblMessageText = T.R("2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:");
            this.Text = T.R("Aktualizacja numerów seryjnych"); 
        }

        protected override bool ImportRow(int rowIndex, Dictionary<string, object> mapMetaColumnToValue)
        {
            string serialNumber = SafeConverter.ToString(mapMetaColumnToValue["NumerSeryjny"]);

            List<int> articlesIDs = new List<int>();

            // In Item mode, name, barcode and unit ID identify the item, and it is searched for in
            // every warehouse; unit ID stays -1 when no unit column is mapped. For example, if the
            // item exists in two of three warehouses, two article IDs are collected and the values
            // are saved twice.
            if (Ustawienia.SerialsUniqueness == SerialNumbersUniquenessTypes.Item)
            {
                string name = (string)TryGetValue(mapMetaColumnToValue, "Nazwa");
                string ean = (string)TryGetValue(mapMetaColumnToValue, "KodKreskowy");
                string unit = (string)TryGetValue(mapMetaColumnToValue, "IDJednostkiMiary", null);
                int unitID = -1;
                if (unit != null)
                {
                    unitID = UnitOfMeasureDAO.Instance.GetUnitID(unit);
                }

                foreach (int warehouse in SelvaRioDAO.Instance.GetAllWarehouses())
                {
                    int articleID = ArticlesDAO.Instance.FindItem(name, ean, unitID, warehouse);
                    if (articleID != -1)
                    {
                        articlesIDs.Add(articleID);
                    }
                }
            }
            else
            {
                articlesIDs = SerialNumbersDAO.Instance.GetArticlesForSerial(serialNumber);
            }

            Dictionary<DedicatedColumn, object> mapDedicatedColumnsToValue = new Dictionary<DedicatedColumn, object>();
            foreach (DedicatedColumn dedicatedColumn in DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true))
            {
                // Expression columns are skipped here and in PreImport alike, so the columns
                // PreImport requires are exactly the ones that can be written here.
                if (dedicatedColumn.Type == "Expression") continue;

                if (mapMetaColumnToValue.ContainsKey(dedicatedColumn.Column))
                {
                    mapDedicatedColumnsToValue[dedicatedColumn] = mapMetaColumnToValue[dedicatedColumn.Column];
                }
            }

            // A row yields false, and nothing is saved, when no writable dedicated column is
            // mapped or no article matched the serial number.
            if (mapDedicatedColumnsToValue.Count == 0)
            {
                return false;
            }

            if (articlesIDs.Count == 0)
            {
                return false;
            }

            foreach (int articleID in articlesIDs)
            {
                SerialNumbersDAO.Instance.SaveSerialNumbersDedicatedColumns(serialNumber, mapDedicatedColumnsToValue, articleID);
            }

            return true;
        }

        protected override bool PreImport(Dictionary<string, int> mapColumnToIndex)
        {
            if (!base.PreImport(mapColumnToIndex)) return false;

            // Item mode needs at least a barcode or a name column, since ImportRow identifies
            // articles by those values.
            if (Ustawienia.SerialsUniqueness == SerialNumbersUniquenessTypes.Item && !mapColumnToIndex.ContainsKey("KodKreskowy") && !mapColumnToIndex.ContainsKey("Nazwa"))
            {
                MsgBox.ShowWarning("Brak kolumn pozwalających na identyfikację towaru.");
                return false;
            }

            // Returns true at the first mapped non-Expression dedicated column; if none is mapped,
            // the import stops with a warning.
            foreach (DedicatedColumn dedicatedColumn in DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true))
            {
                if (dedicatedColumn.Type == "Expression") continue;

                if (mapColumnToIndex.ContainsKey(dedicatedColumn.Column))
                {
                    return true;
                }
            }

            MsgBox.ShowWarning("Proszę wybrać kolumny dedykowane podlegające aktualizacji.");

            return false;
        }

        protected override void PostImport(int rowsAdded)
        {
            // The rowsAdded count comes from the base import and is written to the log with the
            // file name before the user is told.
            LogsDAO.Instance.AddCustomLog(Str.FormatMessage(T.R("Zakończenie aktualizację numerów seryjnych z pliku @1. Zaktualizowano: @2"), FileName, rowsAdded));
            MsgBox.ShowInfo("Pomyślnie zaktualizowano @1 numerów seryjnych.", rowsAdded);
        }
    }
}
