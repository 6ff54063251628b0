/*
 * Builds a JPK_MAG warehouse report for one warehouse from the database, writing everything into
 * the JPK model passed to the constructor. ExportWarehouseToJPK fills the header, then the
 * goods-received (PZ), sales-issue (WZ) and internal-issue (RW) sections, and finally the transfer
 * (MM) section through ExportMMToJPK. Each section gets per-document records, item rows linked
 * back to them by document number, and a control block with the count and total of those records.
 * Queries filter on the header's DataOd and DataDo, which this class reads but never sets, so the
 * caller must fill them before exporting. SaveJPK then writes whatever the model holds to an XML
 * file named after the warehouse and the period.
 */
namespace magazyn.Logika.JPK.Builders
{
    using magazyn.Logika.JPK.Utils;
    using Logika.JPK.Model.Warehouse;
    using System;
    using System.Collections.Generic;
    using magazyn.Logika.JPK.Model.Warehouse;
    using magazyn.Logika.DAO.Documents;
    using magazyn.Controls.MappingGrid.Model;
    using magazyn.Commons.Utils;
    using System.Data.SqlClient;
    using magazyn.Logika.Model.Documents;
    using magazyn.Logika.Modules;
    using magazyn.Logika.DAO;

    class JPKWarehouseBuilder : JPKBuilder
    {
        /// <summary>
        /// Shared model that both export methods fill in place; the caller keeps the same instance,
        /// so results are visible to it without a return value.
        /// </summary>
        private Logika.JPK.Model.Warehouse.JPK m_jpk;
        /// <summary>
        /// Stores the model and the mapping as given, with no null checks; the mapping goes into
        /// the inherited Mapping property, alongside the inherited SetFieldValue calls used below.
        /// </summary>
        public JPKWarehouseBuilder(Logika.JPK.Model.Warehouse.JPK jpk, IEnumerable<MappingItem> mapping)
        {
            m_jpk = jpk;
            this.Mapping = mapping;
        }

        /// <summary>
        /// Runs the sections in a fixed order: header, PZ, WZ, RW, then MM. A section with no
        /// documents in the period is never assigned, so it keeps whatever value the model already
        /// had. Any document without a counterparty aborts the whole export with an exception,
        /// leaving the model partly filled.
        /// </summary>
        public void ExportWarehouseToJPK(int warehouseID)
        {
            // Creation time is the local clock at export, not the end of the reporting period.
            m_jpk.Naglowek.DataWytworzeniaJPK = DateTime.Now;
            // The header currency is derived from the short name of the application's default
            // currency, the same currency later passed as @BaseCurr to the item queries.
            m_jpk.Naglowek.DomyslnyKodWaluty = JPKHelper.CurrencyCodeFromShortName_v1_0(Ustawienia.DefaultCurrency.ShortName);
            m_jpk.Naglowek.KodFormularza = new TNaglowekKodFormularza();
            m_jpk.Naglowek.KodFormularza.kodSystemowy = "JPK_MAG (1)";
            m_jpk.Naglowek.KodFormularza.wersjaSchemy = "1-0";
            m_jpk.Naglowek.WariantFormularza = 1;

            // Accumulates the values already passed through JPKHelper.Prec, so SumaPZ matches the
            // sum of the listed WartoscPZ entries; for example, documents worth 100.00 and 50.25
            // give 150.25.
            decimal pzSum = 0;
            DocumentDAO daoRelatedDocument = new DocumentDAO();
            InvoiceDAO daoInvoice = new InvoiceDAO();
            // Keyed by warehouse movement ID so the item query below can be run per document. A
            // repeated ID would replace the earlier entry, but its value would still have been
            // added to pzSum.
            var pzDocuments = new Dictionary<int, JPKPZPZWartosc>();
            // Same document query as for WZ and RW, differing only in the movement kind; here it
            // selects deliveries within the header's date range.
            using (var dbReader = new magazyn.dbReader("RuchMagazynowy.DokumentyData.sql",
                new SqlParameter("@IDMagazynu", warehouseID),
                new SqlParameter("@RodzajRuchu", RRM.Dostawa),
                new SqlParameter("@DateFrom", m_jpk.Naglowek.DataOd),
                new SqlParameter("@DateTo", m_jpk.Naglowek.DataDo)))
            {
                while (dbReader.Read())
                {
                    var pz = new JPKPZPZWartosc();
                    SetFieldValue(pz, "DataPZ", dbReader); //O dacie PZ decyduje pole "DataZdarzeniaGospodarczego"
                    SetFieldValue(pz, "DataOtrzymaniaPZ", dbReader);
                    pz.NumerPZ = dbReader.Column("Numer dokumentu");
                    pz.WartoscPZ = JPKHelper.Prec(dbReader.ColumnDec("Wartość Dokumentu"));
                    pz.Dostawca = dbReader.Column("Kontrahent");
                    // An empty counterparty stops the export, and the message names the offending
                    // document number.
                    if (pz.Dostawca == "")
                        throw new Exception("Brak kontrahenta na dokumencie " + pz.NumerPZ);

                    //Find related
                    int pzIDRelated = -1;
                    // Looks up the purchase invoice linked to this delivery; the date branch below
                    // treats -1 as "no invoice found".
                    pzIDRelated = daoRelatedDocument.FindRelatedDocument(dbReader.ColumnInt("IDRuchuMagazynowego"),
                        RRM.Dostawa, RRM.FakturaZakupowa);
                    // A value from SetFieldValue takes precedence; only when it reports false does
                    // the code fall back to the linked invoice, and only if the invoices module is
                    // active.
                    if (!SetFieldValue(pz, "NumerFaPZ", dbReader)) // Numer faktury nie pochodzi z mapowania
                    {
                        if (ModuleManager.IsInvoicesActive())
                        {
                            pz.NumerFaPZ = daoInvoice.GetNumber(pzIDRelated);
                        }
                    }
                    // The Specified flag follows the XmlSerializer convention for optional
                    // value-type elements: false means DataFaPZ is left out of the XML entirely,
                    // which happens when neither the mapping nor a linked invoice supplies a date.
                    if (SetFieldValue(pz, "DataFaPZ", dbReader))
                        pz.DataFaPZSpecified = true;
                    else if (ModuleManager.IsInvoicesActive() && pzIDRelated != -1)
                    {
                        pz.DataFaPZ = daoInvoice.GetDocumentDate(pzIDRelated);
                        pz.DataFaPZSpecified = true;
                    }
                    else
                        pz.DataFaPZSpecified = false;

                    // A new JPKPZPZWartosc is created for each row, so every dictionary entry is a
                    // separate object.
                    pzDocuments[dbReader.ColumnInt("IDRuchuMagazynowego")] = pz;
                    pzSum += pz.WartoscPZ;
                }
            }
            // The section object is created only when at least one delivery was read, so an empty
            // period yields no PZ element rather than an empty one.
            if (pzDocuments.Count > 0)
            {
                m_jpk.PZ = new JPKPZ();
                m_jpk.PZ.PZWartosc = new JPKPZPZWartosc[pzDocuments.Values.Count];
                // Dictionary Values and Keys enumerate in the same order, so header records here
                // and item rows built from the Keys loop below follow one document sequence.
                pzDocuments.Values.CopyTo(m_jpk.PZ.PZWartosc, 0);

                m_jpk.PZ.PZCtrl = new JPKPZPZCtrl();
                m_jpk.PZ.PZCtrl.SumaPZ = pzSum;
                // The schema types the count as a string, hence the conversion.
                m_jpk.PZ.PZCtrl.LiczbaPZ = pzDocuments.Values.Count.ToString();

                List<JPKPZPZWiersz> pzRows = new List<JPKPZPZWiersz>();
                // One item query per document, so the number of database round trips grows with
                // the number of deliveries in the period.
                foreach (var id in pzDocuments.Keys)
                {
                    // @DocCurrID is passed as DBNull and @BaseCurr as the default currency short
                    // name, the same values used for WZ and RW items.
                    using (var dbReader = new magazyn.dbReader("ElementuRuchuMagazynowego.ElementyDokumentu.sql",
                        new SqlParameter("@RuchMagazynowy", id),
                        new SqlParameter("@IDMagazynu", warehouseID),
                        new SqlParameter("@BaseCurr", Ustawienia.DefaultCurrency.ShortName),
                        new SqlParameter("@DocCurrID", DBNull.Value)
                        ))
                    {
                        while (dbReader.Read())
                        {
                            var pzo = new JPKPZPZWiersz();
                            pzo.CenaJednPZ = JPKHelper.Prec(dbReader.ColumnDec("Cena"));
                            pzo.IloscPrzyjetaPZ = JPKHelper.Prec(dbReader.ColumnDec("Ilość"));
                            pzo.JednostkaMiaryPZ = dbReader.Column("Jednostka");
                            pzo.NazwaTowaruPZ = dbReader.Column("Nazwa");
                            pzo.KodTowaruPZ = dbReader.Column("Kod Kreskowy");
                            if (string.IsNullOrEmpty(pzo.KodTowaruPZ))
                                pzo.KodTowaruPZ = pzo.NazwaTowaruPZ;    // dodatkowy test, gdyby kod jak np. "" nadal nie przeszedł
                            // Each row carries its parent document number, which is the only link
                            // between a row and its PZ record in the output.
                            pzo.Numer2PZ = pzDocuments[id].NumerPZ;
                            // Item value comes straight from the query's "Wartość" column, unlike
                            // MM rows, where it is computed from price and quantity.
                            pzo.WartoscPozycjiPZ = JPKHelper.Prec(dbReader.ColumnDec("Wartość"));
                            pzRows.Add(pzo);
                        }
                    }
                }
                // Rows from all documents are flattened into one array in the order the documents
                // were enumerated.
                m_jpk.PZ.PZWiersz = new JPKPZPZWiersz[pzRows.Count];
                pzRows.CopyTo(m_jpk.PZ.PZWiersz);
            };

            // Mirrors the PZ block for sales issues; differences are the movement kind, the
            // invoice kinds searched, and the guard on the number lookup.
            decimal wzSum = 0;
            var wzDocuments = new Dictionary<int, JPKWZWZWartosc>();
            using (var dbReader = new magazyn.dbReader("RuchMagazynowy.DokumentyData.sql",
                new SqlParameter("@IDMagazynu", warehouseID),
                new SqlParameter("@RodzajRuchu", RRM.Sprzedaz),
                new SqlParameter("@DateFrom", m_jpk.Naglowek.DataOd),
                new SqlParameter("@DateTo", m_jpk.Naglowek.DataDo)))
            {
                while (dbReader.Read())
                {
                    var wz = new JPKWZWZWartosc();
                    SetFieldValue(wz, "DataWZ", dbReader);  //O dacie WZ decyduje pole "DataZdarzeniaGospodarczego"
                    SetFieldValue(wz, "DataWydaniaWZ", dbReader);
                    wz.NumerWZ = dbReader.Column("Numer Dokumentu");
                    wz.WartoscWZ = JPKHelper.Prec(dbReader.ColumnDec("Wartość Dokumentu"));
                    wz.OdbiorcaWZ = dbReader.Column("Kontrahent");
                    if (wz.OdbiorcaWZ == "")
                        throw new Exception("Brak kontrahenta na dokumencie " +  wz.NumerWZ);

                    //Find related
                    var relatedDocs = daoRelatedDocument.FindRelatedDocuments(new DocumentID(dbReader.ColumnInt("IDRuchuMagazynowego"), RRM.Sprzedaz),
                        RRM.Faktura, RRM.FakturaZaliczkowaKoncowa);
                    // FindRelatedDocuments can return several linked invoices of either kind; only
                    // the first in the list is used, and -1 stays when the list is empty.
                    int wzIDRelated = -1;
                    if (relatedDocs.Count > 0)
                    {
                        wzIDRelated = relatedDocs[0].ID;
                    }
                    // Unlike the PZ branch, the invoice number fallback here also requires that a
                    // related invoice was found.
                    if (!SetFieldValue(wz, "NumerFaWZ", dbReader))
                    {
                        // Number z mapowania nie pochodzi - musi wynikać z dokumentu
                        if (ModuleManager.IsInvoicesActive() && wzIDRelated != -1)
                        {
                            wz.NumerFaWZ = daoInvoice.GetNumber(wzIDRelated);
                        }
                    }
                    // As for PZ, DataFaWZSpecified decides whether the invoice date element is
                    // written at all.
                    if (SetFieldValue(wz, "DataFaWZ", dbReader))
                        wz.DataFaWZSpecified = true;
                    else if (ModuleManager.IsInvoicesActive() && wzIDRelated != -1)
                    {
                        wz.DataFaWZ = daoInvoice.GetDocumentDate(wzIDRelated);
                        wz.DataFaWZSpecified = true;
                    }
                    else
                        wz.DataFaWZSpecified = false;

                    // Keyed by movement ID for the per-document item query, same as the PZ
                    // dictionary.
                    wzDocuments[dbReader.ColumnInt("IDRuchuMagazynowego")] = wz;
                    wzSum += wz.WartoscWZ;
                }
            }
            // No WZ element is created when there were no sales issues in the period.
            if (wzDocuments.Count > 0)
            {
                m_jpk.WZ = new JPKWZ();
                m_jpk.WZ.WZWartosc = new JPKWZWZWartosc[wzDocuments.Values.Count];
                wzDocuments.Values.CopyTo(m_jpk.WZ.WZWartosc, 0);

                m_jpk.WZ.WZCtrl = new JPKWZWZCtrl();
                m_jpk.WZ.WZCtrl.SumaWZ = wzSum;
                m_jpk.WZ.WZCtrl.LiczbaWZ = wzDocuments.Values.Count.ToString();

                List<JPKWZWZWiersz> wzRows = new List<JPKWZWZWiersz>();
                foreach (var id in wzDocuments.Keys)
                {
                    using (var dbReader = new magazyn.dbReader("ElementuRuchuMagazynowego.ElementyDokumentu.sql",
                        new SqlParameter("@RuchMagazynowy", id),
                        new SqlParameter("@IDMagazynu", warehouseID),
                        new SqlParameter("@BaseCurr", Ustawienia.DefaultCurrency.ShortName),
                        new SqlParameter("@DocCurrID", DBNull.Value)))
                    {
                        while (dbReader.Read())
                        {
                            var wzo = new JPKWZWZWiersz();
                            wzo.CenaJednWZ = JPKHelper.Prec(dbReader.ColumnDec("Cena"));
                            wzo.IloscWydanaWZ = JPKHelper.Prec(dbReader.ColumnDec("Ilość"));
                            wzo.JednostkaMiaryWZ = dbReader.Column("Jednostka");
                            wzo.NazwaTowaruWZ = dbReader.Column("Nazwa");
                            wzo.KodTowaruWZ = dbReader.Column("Kod Kreskowy");
                            if (string.IsNullOrEmpty(wzo.KodTowaruWZ))
                                wzo.KodTowaruWZ = wzo.NazwaTowaruWZ;    // dodatkowy test, gdyby kod jak np. "" nadal nie przeszedł
                            // Links each WZ row to its parent record through the document number.
                            wzo.Numer2WZ = wzDocuments[id].NumerWZ;
                            wzo.WartoscPozycjiWZ = JPKHelper.Prec(dbReader.ColumnDec("Wartość"));
                            wzRows.Add(wzo);
                        }
                    }
                }
                m_jpk.WZ.WZWiersz = new JPKWZWZWiersz[wzRows.Count];
                wzRows.CopyTo(m_jpk.WZ.WZWiersz);
            };

            // Internal issues have no counterparty check and no invoice lookup; source,
            // destination and both dates come only from SetFieldValue, so any it does not fill
            // stay at their defaults.
            decimal rwSum = 0;
            var rwDocuments = new Dictionary<int, JPKRWRWWartosc>();
            using (var dbReader = new magazyn.dbReader("RuchMagazynowy.DokumentyData.sql",
                new SqlParameter("@IDMagazynu", warehouseID),
                new SqlParameter("@RodzajRuchu", RRM.RozchodWewnetrzny),
                new SqlParameter("@DateFrom", m_jpk.Naglowek.DataOd),
                new SqlParameter("@DateTo", m_jpk.Naglowek.DataDo)))
            {
                while (dbReader.Read())
                {
                    var rw = new JPKRWRWWartosc();
                    SetFieldValue(rw, "SkadRW", dbReader);
                    SetFieldValue(rw, "DokadRW", dbReader);
                    SetFieldValue(rw, "DataRW", dbReader);
                    SetFieldValue(rw, "DataWydaniaRW", dbReader);
                    rw.NumerRW = dbReader.Column("Numer Dokumentu");
                    rw.WartoscRW = JPKHelper.Prec(dbReader.ColumnDec("Wartość Dokumentu"));
                    rwDocuments[dbReader.ColumnInt("IDRuchuMagazynowego")] = rw;
                    rwSum += rw.WartoscRW;
                }
            }
            // Same count and sum control block as PZ and WZ, built only when at least one RW
            // document exists.
            if (rwDocuments.Count > 0)
            {
                m_jpk.RW = new JPKRW();
                m_jpk.RW.RWWartosc = new JPKRWRWWartosc[rwDocuments.Values.Count];
                rwDocuments.Values.CopyTo(m_jpk.RW.RWWartosc, 0);

                m_jpk.RW.RWCtrl = new JPKRWRWCtrl();
                m_jpk.RW.RWCtrl.SumaRW = rwSum;
                m_jpk.RW.RWCtrl.LiczbaRW = rwDocuments.Values.Count.ToString();

                List<JPKRWRWWiersz> rwRows = new List<JPKRWRWWiersz>();
                foreach (var id in rwDocuments.Keys)
                {
                    using (var dbReader = new magazyn.dbReader("ElementuRuchuMagazynowego.ElementyDokumentu.sql",
                        new SqlParameter("@RuchMagazynowy", id),
                        new SqlParameter("@IDMagazynu", warehouseID),
                        new SqlParameter("@BaseCurr", Ustawienia.DefaultCurrency.ShortName),
                        new SqlParameter("@DocCurrID", DBNull.Value)))
                    {
                        while (dbReader.Read())
                        {
                            var rwo = new JPKRWRWWiersz();
                            rwo.CenaJednRW = JPKHelper.Prec(dbReader.ColumnDec("Cena"));
                            rwo.IloscWydanaRW = JPKHelper.Prec(dbReader.ColumnDec("Ilość"));
                            rwo.JednostkaMiaryRW = dbReader.Column("Jednostka");
                            rwo.NazwaTowaruRW = dbReader.Column("Nazwa");
                            rwo.KodTowaruRW = dbReader.Column("Kod Kreskowy");
                            if (string.IsNullOrEmpty(rwo.KodTowaruRW))
                                rwo.KodTowaruRW = rwo.NazwaTowaruRW;    // dodatkowy test, gdyby kod jak np. "" nadal nie przeszedł
                            // Links each RW row to its parent record through the document number.
                            rwo.Numer2RW = rwDocuments[id].NumerRW;
                            rwo.WartoscPozycjiRW = JPKHelper.Prec(dbReader.ColumnDec("Wartość"));
                            rwRows.Add(rwo);
                        }
                    }
                }
                m_jpk.RW.RWWiersz = new JPKRWRWWiersz[rwRows.Count];
                rwRows.CopyTo(m_jpk.RW.RWWiersz);
            };

            // Transfers are handled separately because one transfer document can cover several
            // warehouse pairs and is split into one MM record per pair.
            ExportMMToJPK(warehouseID);

        }

        /// <summary>
        /// Collects the IDs of transfers touching this warehouse in the period, then for each ID
        /// reads its (source, destination) warehouse pairs. Every pair becomes its own MM record
        /// with its own rows and total. A document numbered N with two pairs yields records
        /// numbered "N część 1." and "N część 2."; a single pair keeps N unchanged.
        /// </summary>
        private void ExportMMToJPK(int warehouseID)
        {
            // The factory result is cast directly, so a DAO of another type would raise
            // InvalidCastException here.
            DocumentDAO mmDAO = (DocumentDAO) DocumentDAOFactory.CreateDAO(RRM.PrzesuniecieMM);

            var mmDocuments = new List<JPKMMMMWartosc>();
            var mmRows = new List<JPKMMMMWiersz>();
            var mmDocumentIDs = new List<int>();

            using (var dbReader = new magazyn.dbReader("RuchMagazynowy.MMIDsForWarehouse.sql",
                        new SqlParameter("@MagID", warehouseID),
                        new SqlParameter("@DateFrom", m_jpk.Naglowek.DataOd),
                        new SqlParameter("@DateTo", m_jpk.Naglowek.DataDo))
                   )
            {
                while (dbReader.Read())
                {
                    // All IDs are gathered before any per-document query, so this reader is
                    // disposed before the nested readers below are opened.
                    mmDocumentIDs.Add(dbReader.ColumnInt("IDRuchuMagazynowegoDo"));
                }
            }

            decimal mmSum = 0;

            // mmDocuments, mmRows and mmSum accumulate across all transfer IDs, not per document.
            foreach (var mmID in mmDocumentIDs)
            {
                var mmSourceDestinationIDs = new List<KeyValuePair<int, int>>();

                using (var dbReader = new magazyn.dbReader("RuchMagazynowy.WarehousePairsForMM.sql",
                            new SqlParameter("@MagID", warehouseID),
                            new SqlParameter("@DocID", mmID)))
                {
                    while (dbReader.Read())
                    {
                        int warSrc = dbReader.ColumnInt("IDMagazynuZ");
                        int warDst = dbReader.ColumnInt("IDMagazynuDo");
                        mmSourceDestinationIDs.Add(new KeyValuePair<int, int>(warSrc, warDst));
                    }
                }

                // for every (SrcMagID, DstMagID) logical group generate an output MM tag
                // mmNumberCounter is used to mark the MM number with the group number, starting at 1
                int mmNumberCounter = 0;
                // The counter is reset per document, so part numbers restart at 1 for each
                // transfer.
                foreach (var mmIDPair in mmSourceDestinationIDs)
                {
                    mmNumberCounter++;
                    int warSrc = mmIDPair.Key;
                    int warDst = mmIDPair.Value;

                    // A pair where neither side is the exported warehouse aborts the export with
                    // an exception naming the warehouse ID.
                    if (warSrc != warehouseID && warDst != warehouseID)
                        throw new Exception("Wybrany dokument nie dotyczy aktualnego magazynu: " + warehouseID);

                    // The document number is fetched again for every pair of the same document,
                    // then suffixed when there are several pairs.
                    string mmNumber = mmDAO.GetDocument(new DocumentID(mmID, RRM.PrzesuniecieMM)).Number;
                    if (mmSourceDestinationIDs.Count > 1)   //dołącz numer grupy jako suffix
                        mmNumber += " część " + mmNumberCounter.ToString() + ".";

                    var mm = new JPKMMMMWartosc();

                    // Warehouse names, not IDs, go into the source and destination fields.
                    var warSrcName = SelvaRioDAO.Instance.GetWarehouseName(warSrc);
                    var warDstName = SelvaRioDAO.Instance.GetWarehouseName(warDst);

                    mm.SkadMM = warSrcName;
                    mm.DokadMM = warDstName;
                    mm.NumerMM = mmNumber;

                    using (var dbReader = new magazyn.dbReader("RuchMagazynowy.DokumentJPK.sql",
                        new SqlParameter("@ID", mmID)))
                    {
                        // Only the first row is read; if the query returns none, DataMM and
                        // DataWydaniaMM keep their defaults.
                        if (dbReader.Read())
                        {
                            // O dacie MM decyduje pole "DataZdarzeniaGospodarczego"
                            SetFieldValue(mm, "DataMM", dbReader);
                            SetFieldValue(mm, "DataWydaniaMM", dbReader);
                        }
                    }

                    // Per-pair total that becomes this record's WartoscMM and is also added to the
                    // section total.
                    decimal mmLocalSum = 0;

                    using (var dbReader = new magazyn.dbReader("RuchMagazynowy.ListMMElementsForWarehousePair.sql",
                        new SqlParameter("@SrcMagID", warSrc),
                        new SqlParameter("@DstMagID", warDst),
                        new SqlParameter("@DocID", mmID)
                        ))
                    {
                        while (dbReader.Read())
                        {
                            var mmo = new JPKMMMMWiersz();
                            mmo.CenaJednMM = JPKHelper.Prec(dbReader.ColumnDec("CenaJednostkowa"));
                            mmo.IloscWydanaMM = JPKHelper.Prec(dbReader.ColumnDec("ilosc"));
                            mmo.JednostkaMiaryMM = dbReader.Column("Jednostka");
                            mmo.KodTowaruMM = dbReader.Column("KodKreskowy");
                            mmo.NazwaTowaruMM = dbReader.Column("Nazwa");
                            if (string.IsNullOrEmpty(mmo.KodTowaruMM))
                                mmo.KodTowaruMM = mmo.NazwaTowaruMM;    // dodatkowy test, gdyby kod jak np. "" nadal nie przeszedł
                            mmo.Numer2MM = mmNumber;
                            // Value is recomputed from the already-rounded price and quantity
                            // rather than read from the database; for example, a price of 2.50 and
                            // a quantity of 3 give 7.50.
                            mmo.WartoscPozycjiMM = JPKHelper.Prec(mmo.CenaJednMM * mmo.IloscWydanaMM);
                            mmLocalSum += mmo.WartoscPozycjiMM;
                            mmRows.Add(mmo);
                        }
                    }
                    // Since each row value is already rounded, the local sum is rounded once more
                    // only to keep the stored total at the same precision.
                    mm.WartoscMM = JPKHelper.Prec(mmLocalSum);

                    mmDocuments.Add(mm);
                    mmSum += mmLocalSum;
                }

                // The section is rebuilt on every pass over transfer IDs from the accumulated
                // lists, so after the last pass it holds all records and rows. With no transfer
                // IDs, m_jpk.MM is never assigned.
                m_jpk.MM = new JPKMM();

                m_jpk.MM.MMWartosc = new JPKMMMMWartosc[mmDocuments.Count];
                mmDocuments.CopyTo(m_jpk.MM.MMWartosc);

                m_jpk.MM.MMWiersz = new JPKMMMMWiersz[mmRows.Count];
                mmRows.CopyTo(m_jpk.MM.MMWiersz);

                m_jpk.MM.MMCtrl = new JPKMMMMCtrl();
                // The count is of per-pair records, so a document split into two parts counts
                // twice.
                m_jpk.MM.MMCtrl.LiczbaMM = mmDocuments.Count.ToString();
                m_jpk.MM.MMCtrl.SumaMM = mmSum;
            }
        }
        /// <summary>
        /// Builds the file name JPK_&lt;symbol&gt;-&lt;DataOd yyMMdd&gt;-&lt;DataDo yyMMdd&gt;.xml
        /// in the given directory, creating the directory if needed, and hands the model to the
        /// inherited SaveJPK overload.
        /// </summary>
        public void SaveJPK(string dir, int warehouseID)
        {
            // An empty string is rejected as well as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(dir))
                throw new ArgumentNullException("dir");

            if (!System.IO.Directory.Exists(dir))
                System.IO.Directory.CreateDirectory(dir);

            string warehouseSymbol = SelvaRioDAO.Instance.GetWarehouseSymbol(warehouseID);
            // Falls back to the model's Magazyn value when the warehouse has no symbol in the
            // database.
            if (string.IsNullOrEmpty(warehouseSymbol))
                warehouseSymbol = m_jpk.Magazyn;
            // Keeps only the first 25 characters; a 30-character symbol loses its last 5.
            if (warehouseSymbol.Length > 25)    // max available lenght
                warehouseSymbol = warehouseSymbol.Substring(0, 25);
            string fileName = "JPK_" + warehouseSymbol + "-" +
                m_jpk.Naglowek.DataOd.ToString("yyMMdd") +
                "-" + m_jpk.Naglowek.DataDo.ToString("yyMMdd") +
                ".xml";
            // The name is passed through FileUtils.ToProperFileName before use, since the
            // warehouse symbol ends up inside it.
            fileName = FileUtils.ToProperFileName(fileName);
            // Joined with a forward slash regardless of whether dir already ends in a separator.
            string filePath = dir + "/" + fileName;

            SaveJPK(m_jpk, filePath);
        }
    }
}
