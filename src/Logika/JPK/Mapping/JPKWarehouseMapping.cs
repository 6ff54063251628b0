/*
 * Lists the warehouse document fields that can be mapped, grouped by document kind: PZ, WZ, RW and
 * MM. GetFields reads columns from the warehouse documents query, not from the invoice one.
 * GetDefaultMapping returns one MappingItem per constant. Dates are typed DateTime, and invoice
 * numbers and places are typed string.
 */
using System;
using System.Collections.Generic;
using magazyn.Controls.MappingGrid.Model;

namespace magazyn.Logika.JPK.Mapping
{
    /// <summary>
    /// Static-only; deriving from JPKMapping gives access to the protected GetFields(string)
    /// reader.
    /// </summary>
    internal class JPKWarehouseMapping : JPKMapping
    {
        /// <summary>
        /// Each value equals its constant's name, so DataPZ is "DataPZ". This differs from the
        /// invoice codes, which use the P_ numbering.
        /// </summary>
        public const string NumerFaPZ = "NumerFaPZ";
        public const string DataFaPZ = "DataFaPZ";
        public const string DataPZ = "DataPZ";
        public const string DataOtrzymaniaPZ = "DataOtrzymaniaPZ";
        public const string DataFaWZ = "DataFaWZ";
        public const string NumerFaWZ = "NumerFaWZ";
        public const string DataWZ = "DataWZ";
        public const string DataWydaniaWZ = "DataWydaniaWZ";
        public const string SkadRW = "SkadRW";
        public const string DokadRW = "DokadRW";
        public const string DataWydaniaRW = "DataWydaniaRW";
        public const string DataRW = "DataRW";
        public const string DataWydaniaMM = "DataWydaniaMM";
        public const string DataMM = "DataMM";

        /// <summary>
        /// Returns the column schema of the warehouse documents query as FieldValueItems, one per
        /// column. No row data is read.
        /// </summary>
        public static List<FieldValueItem> GetFields()
        {
            // This query file is separate from the invoice one, so these columns do not overlap
            // with the invoice and VAT mappings unless the queries share column names.
            return GetFields("RuchMagazynowy.DokumentyTop0.sql");
        }

        /// <summary>
        /// There are 4 items each for PZ, WZ and RW, and 2 for MM. Only PZ and WZ carry an invoice
        /// number and invoice date, and only RW carries source and destination places. MM has dates
        /// alone.
        /// </summary>
        public static List<MappingItem> GetDefaultMapping()
        {
            // The descriptions "Data wydania towaru/materiału" repeat for WZ, RW and MM, so only
            // the keys tell those items apart. No item sets AllowCustomStrings, and each starts
            // with FieldValueItem.Empty.
            return new List<MappingItem>
            {
                //Dokumenty PZ
                new MappingItem(DataPZ,                                 DataPZ,                                 typeof(DateTime),   "Data dokumentu PZ", FieldValueItem.Empty),
                new MappingItem(DataOtrzymaniaPZ,                       DataOtrzymaniaPZ,                       typeof(DateTime),   "Data otrzymania towaru/materiału", FieldValueItem.Empty),
                new MappingItem(NumerFaPZ,                              NumerFaPZ,                              typeof(string),     "Numer faktury lub specyfikacji dotyczącej przyjętego towaru/materiału", FieldValueItem.Empty),
                new MappingItem(DataFaPZ,                               DataFaPZ,                               typeof(DateTime),   "Data faktury lub specyfikacji dotyczącej przyjętego towaru/materiału", FieldValueItem.Empty),
                
                //Dokumnty WZ
                new MappingItem(DataWZ,                                 DataWZ,                                 typeof(DateTime),   "Data dokumentu WZ", FieldValueItem.Empty),
                new MappingItem(DataWydaniaWZ,                          DataWydaniaWZ,                          typeof(DateTime),   "Data wydania towaru/materiału", FieldValueItem.Empty),
                new MappingItem(DataFaWZ,                               DataFaWZ,                               typeof(DateTime),   "Data faktury lub specyfikacji dotyczącej wydanego towaru/materiału", FieldValueItem.Empty),
                new MappingItem(NumerFaWZ,                              NumerFaWZ,                              typeof(string),     "Numer faktury lub specyfikacji dotyczącej wydanego towaru/materiału", FieldValueItem.Empty),

                //Dokumnty RW
                new MappingItem(DataRW,                                 DataRW,                                 typeof(DateTime),   "Data dokumentu RW", FieldValueItem.Empty),
                new MappingItem(DataWydaniaRW,                          DataWydaniaRW,                          typeof(DateTime),   "Data wydania towaru/materiału", FieldValueItem.Empty),
                new MappingItem(SkadRW,                                 SkadRW,                                 typeof(string),     "Miejsce wydania towaru/materiału", FieldValueItem.Empty),
                new MappingItem(DokadRW,                                DokadRW,                                typeof(string),     "Miejsce przeznacznienia towaru/materiału", FieldValueItem.Empty),

                //Dokumnty MM
                new MappingItem(DataMM,                                 DataMM,                                 typeof(DateTime),   "Data dokumentu MM", FieldValueItem.Empty),
                new MappingItem(DataWydaniaMM,                          DataWydaniaMM,                          typeof(DateTime),   "Data wydania towaru/materiału", FieldValueItem.Empty),
            };
        }
    }
}
