/*
 * Keeps a fixed table of which pairs of document types may be related, with a rule for each side,
 * and finds a document's related documents in the database. GetRelationRules reads the table
 * filled once by the static constructor and matches a pair in either order. The other methods run
 * queries: a general flow query, PZWZ queries that skip invoice and order types, rental queries
 * only for rental types, and PaymentRelations lookups between cash documents and invoices. The
 * one-argument rental and payment overloads append forward results after backward ones.
 */
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DRDirection = magazyn.Controls.DRDirection;

namespace magazyn.Logika.Relations
{
    public class DocumentRelationsHelper
    {
        /// <summary>
        /// Filled only in the static constructor. Lookups scan it in insertion order, so when more
        /// than one entry matches a pair, the earliest entry decides.
        /// </summary>
        private static List<DocumentRelation> m_relations;

        /// <summary>
        /// Runs once, before the class is first used. Each entry lists the left type, the rule for
        /// the left side, the right type, and the rule for the right side.
        /// </summary>
        static DocumentRelationsHelper()
        {
            m_relations = new List<DocumentRelation>();

            m_relations.Add(new DocumentRelation(RRM.ZamowienieDoDostawcy, DocumentRelationRules.Multiple, RRM.Dostawa, DocumentRelationRules.Multiple));
            m_relations.Add(new DocumentRelation(RRM.ZamowienieDoDostawcy, DocumentRelationRules.Single, RRM.FakturaProforma, DocumentRelationRules.Multiple));

            //Zam. odb.  -> Multiple
            m_relations.Add(new DocumentRelation(RRM.ZamowienieOdOdbiorcy, DocumentRelationRules.Multiple, RRM.Sprzedaz, DocumentRelationRules.Multiple));
            m_relations.Add(new DocumentRelation(RRM.ZamowienieOdOdbiorcy, DocumentRelationRules.Single, RRM.FakturaProforma, DocumentRelationRules.Multiple));
            m_relations.Add(new DocumentRelation(RRM.ZamowienieOdOdbiorcy, DocumentRelationRules.Single, RRM.Faktura, DocumentRelationRules.Multiple));
            m_relations.Add(new DocumentRelation(RRM.ZamowienieOdOdbiorcy, DocumentRelationRules.Single, RRM.FakturaZaliczkowa, DocumentRelationRules.Multiple));
            m_relations.Add(new DocumentRelation(RRM.ZamowienieOdOdbiorcy, DocumentRelationRules.Single, RRM.FakturaZaliczkowaKoncowa, DocumentRelationRules.Multiple));
            m_relations.Add(new DocumentRelation(RRM.ZamowienieOdOdbiorcy, DocumentRelationRules.Single, RRM.ZamowienieDoDostawcy, DocumentRelationRules.Multiple));
            m_relations.Add(new DocumentRelation(RRM.ZamowienieOdOdbiorcy, DocumentRelationRules.Multiple, RRM.Kompletacja, DocumentRelationRules.Multiple));

            //Oferta      -> Multiple
            m_relations.Add(new DocumentRelation(RRM.Oferta, DocumentRelationRules.Single, RRM.ZamowienieOdOdbiorcy, DocumentRelationRules.Multiple));
            m_relations.Add(new DocumentRelation(RRM.Oferta, DocumentRelationRules.Single, RRM.ZamowienieDoDostawcy, DocumentRelationRules.Multiple));
            m_relations.Add(new DocumentRelation(RRM.Oferta, DocumentRelationRules.Single, RRM.FakturaProforma, DocumentRelationRules.Multiple));

            //Dostawa     -> Single
            m_relations.Add(new DocumentRelation(RRM.Dostawa, DocumentRelationRules.Single, RRM.Przecena, DocumentRelationRules.Single));

            //Sprzedaz    -> Multiple
            m_relations.Add(new DocumentRelation(RRM.Sprzedaz, DocumentRelationRules.Multiple, RRM.Faktura, DocumentRelationRules.Multiple));
            m_relations.Add(new DocumentRelation(RRM.Sprzedaz, DocumentRelationRules.Multiple, RRM.Paragon, DocumentRelationRules.Single));
            m_relations.Add(new DocumentRelation(RRM.Sprzedaz, DocumentRelationRules.Multiple, RRM.FakturaZaliczkowa, DocumentRelationRules.Single));
            m_relations.Add(new DocumentRelation(RRM.Sprzedaz, DocumentRelationRules.Multiple, RRM.FakturaZaliczkowaKoncowa, DocumentRelationRules.Single));

            //Faktura     -> Single
            //Faktura     <-> Fixed -> Vat_KFS, Fkv_KFS
            m_relations.Add(new DocumentRelation(RRM.Faktura, DocumentRelationRules.Fixed, RRM.KorektaFaktury, DocumentRelationRules.Fixed));

            m_relations.Add(new DocumentRelation(RRM.FakturaProforma, DocumentRelationRules.Single, RRM.Faktura, DocumentRelationRules.Multiple));

            // Rozchód wewn. -> Single
            m_relations.Add(new DocumentRelation(RRM.RozchodWewnetrzny, DocumentRelationRules.Multiple, RRM.Faktura, DocumentRelationRules.Single));
            m_relations.Add(new DocumentRelation(RRM.RozchodWewnetrzny, DocumentRelationRules.Multiple, RRM.Paragon, DocumentRelationRules.Single));

            //Paragon     -> Single
            m_relations.Add(new DocumentRelation(RRM.Paragon, DocumentRelationRules.Single, RRM.Faktura, DocumentRelationRules.Single));


            //Paragon     <-> Fixed -> Vat_PKP, PKP_PKP
            m_relations.Add(new DocumentRelation(RRM.Paragon, DocumentRelationRules.Fixed, RRM.KorektaParagonu, DocumentRelationRules.Fixed));

            //FakturaProforma-> Single -> FZ_FPP, Vat_PPP, FZV_FPP
            m_relations.Add(new DocumentRelation(RRM.FakturaProforma, DocumentRelationRules.Single, RRM.FakturaZaliczkowa, DocumentRelationRules.Single));
            m_relations.Add(new DocumentRelation(RRM.FakturaProforma, DocumentRelationRules.Single, RRM.FakturaZaliczkowaKoncowa, DocumentRelationRules.Single));

            //Fakt. Zakup. -> Multiple
            // Lewy musi być typu Multiple, poniewaz Faktura ma zalezność do Sprzedaz
            m_relations.Add(new DocumentRelation(RRM.FakturaZakupowa, DocumentRelationRules.Multiple, RRM.Dostawa, DocumentRelationRules.Multiple));
            //Fakt. Zakup.<-> Fixed -> Vat_KFV, Fkv_KFV
            m_relations.Add(new DocumentRelation(RRM.FakturaZakupowa, DocumentRelationRules.Fixed, RRM.KorektaFakturyZakupowej, DocumentRelationRules.Fixed));

            m_relations.Add(new DocumentRelation(RRM.FakturaZakupowa, DocumentRelationRules.Multiple, RRM.ZamowienieDoDostawcy, DocumentRelationRules.Multiple));

            // Zwrót wypożyczenia  -> Single
            m_relations.Add(new DocumentRelation(RRM.ZwrotWypozyczenia, DocumentRelationRules.Single, RRM.Faktura, DocumentRelationRules.Single));
            m_relations.Add(new DocumentRelation(RRM.ZwrotWypozyczenia, DocumentRelationRules.Single, RRM.Paragon, DocumentRelationRules.Single));

            // Wypożyczenie      -> Single
            m_relations.Add(new DocumentRelation(RRM.Wypozyczenie, DocumentRelationRules.Multiple, RRM.Faktura, DocumentRelationRules.Single));

            // This entry sits apart from the other Sprzedaz entries. Because lookups match on the
            // pair, its position only matters if another entry matches the same pair.
            m_relations.Add(new DocumentRelation(RRM.Sprzedaz, DocumentRelationRules.Multiple, RRM.ZamowienieDoDostawcy, DocumentRelationRules.Single));

            // Kwit wagowy
            m_relations.Add(new DocumentRelation(RRM.KwitWagowy, DocumentRelationRules.Single, RRM.Dostawa, DocumentRelationRules.Single));
            m_relations.Add(new DocumentRelation(RRM.KwitWagowy, DocumentRelationRules.Single, RRM.Sprzedaz, DocumentRelationRules.Single));
        }

        /// <summary>
        /// Returns the two rules for a pair of types. srcRelationRule always describes srcDocType's
        /// side and dstRelationRule describes dstDocType's side, whichever way round the entry is
        /// stored.
        /// </summary>
        public static Boolean GetRelationRules(RRM srcDocType, RRM dstDocType,
            out DocumentRelationRules srcRelationRule, out DocumentRelationRules dstRelationRule)
        {
            foreach (DocumentRelation relation in m_relations)
            {
                //sprawdzanie pierwszej strony
                if (relation.SrcDocType.EqualsWeak(srcDocType) && relation.DstDocType.EqualsWeak(dstDocType))
                {
                    // The entry is stored in the asked order, so its rules are returned as stored.
                    srcRelationRule = relation.SrcRelationRule;
                    dstRelationRule = relation.DstRelationRule;
                    return true;
                }

                // The entry is stored reversed, so the rules are swapped. For example, asking
                // (FakturaProforma, ZamowienieDoDostawcy) matches the entry (ZamowienieDoDostawcy
                // Single, FakturaProforma Multiple) and gives src = Multiple, dst = Single.
                if (relation.SrcDocType.EqualsWeak(dstDocType) && relation.DstDocType.EqualsWeak(srcDocType))
                {
                    srcRelationRule = relation.DstRelationRule;
                    dstRelationRule = relation.SrcRelationRule;
                    return true;
                }
            }

            //zasada nie znaleziona, wiec reguła żadna
            srcRelationRule = DocumentRelationRules.None;
            dstRelationRule = DocumentRelationRules.None;

            // Both out values are still set to None, but only the false result shows that no entry
            // matched.
            return false;
        }

        public static List<DocumentID> GetFlowRelatedDocuments(DocumentID document)
        {
            List<DocumentID> relatedDocs = new List<DocumentID>();

            // The query is picked by name and gets both the document ID and its type.
            using (dbReader dr = new dbReader("DocumentRelations.RelatedDocuments.sql",
                new SqlParameter("@DocID", document.ID),
                new SqlParameter("@DocType", document.Type)))
            {
                while (dr.Read())
                {
                    // The Type column is cast straight to RRM, so any integer is accepted even if
                    // it is not a defined RRM value.
                    relatedDocs.Add(new DocumentID(dr.ColumnInt("ID"), (RRM)dr.ColumnInt("Type")));
                }
            }

            return relatedDocs;
        }

        public static List<DocumentID> GetPZWZRelatedDocuments(DocumentID document)
        {
            List<DocumentID> relatedDocs = new List<DocumentID>();

            // Invoice and order types return an empty list without running the query.
            if (magazyn.Logika.Helpers.DocHlpr.IsInvoiceType(document.Type)
                || magazyn.Logika.Helpers.DocHlpr.IsOrderType(document.Type))
            {
                return relatedDocs;
            }

            using (dbReader dr = new dbReader("ZaleznosciPZWZ.RelatedDocuments.sql",
                new SqlParameter("@ID", document.ID)))
            {
                while (dr.Read())
                {
                    relatedDocs.Add(new DocumentID(dr.ColumnInt("DocumentID"), (RRM)dr.ColumnInt("DocumentType")));
                }
            }

            return relatedDocs;
        }

        public static List<DocumentID> GetPZWZRelatedDocuments(DocumentID document, DRDirection dir)
        {
            List<DocumentID> relatedDocs = new List<DocumentID>();

            if (magazyn.Logika.Helpers.DocHlpr.IsInvoiceType(document.Type)
                || magazyn.Logika.Helpers.DocHlpr.IsOrderType(document.Type))
            {
                return relatedDocs;
            }

            string tmpQueryStr = "";

            // Any direction other than Forward runs the backward query.
            if (dir == DRDirection.Forward)
            {
                tmpQueryStr = "ZaleznosciPZWZ.RelatedDocumentsFwd.sql";
            }
            else
            {
                tmpQueryStr = "ZaleznosciPZWZ.RelatedDocumentsBck.sql";
            }

            using (dbReader dr = new dbReader(tmpQueryStr,
                new SqlParameter("@ID", document.ID)))
            {
                while (dr.Read())
                {
                    relatedDocs.Add(new DocumentID(dr.ColumnInt("DocumentID"), (RRM)dr.ColumnInt("DocumentType")));
                }
            }

            return relatedDocs;
        }

        /// <summary>
        /// Backward results come first, then forward ones. A document found in both directions
        /// appears twice.
        /// </summary>
        public static List<DocumentID> GetRentalRelatedDocuments(DocumentID document)
        {
            List<DocumentID> relatedDocs = GetRentalRelatedDocuments(document, DRDirection.Backward);
            relatedDocs.AddRange(GetRentalRelatedDocuments(document, DRDirection.Forward));

            return relatedDocs;
        }

        public static List<DocumentID> GetRentalRelatedDocuments(DocumentID document, DRDirection dir)
        {
            List<DocumentID> relatedDocs = new List<DocumentID>();

            // Non-rental types give an empty list for either direction.
            if (!magazyn.Logika.Helpers.DocHlpr.IsRentalType(document.Type))
            {
                return relatedDocs;
            }

            string tmpQueryStr = "";

            if (dir == DRDirection.Forward)
            {
                tmpQueryStr = "RentalDocuments.RelatedDocumentsFwd.sql";
            }
            else
            {
                tmpQueryStr = "RentalDocuments.RelatedDocumentsBck.sql";
            }

            using (dbReader dr = new dbReader(tmpQueryStr,
                new SqlParameter("@ID", document.ID)))
            {
                while (dr.Read())
                {
                    relatedDocs.Add(new DocumentID(dr.ColumnInt("DocumentID"), (RRM)dr.ColumnInt("DocumentType")));
                }
            }

            return relatedDocs;
        }

        /// <summary>
        /// Backward results come first, then forward ones, with duplicates kept.
        /// </summary>
        public static List<DocumentID> GetPaymentRelatedDocuments(DocumentID document)
        {
            List<DocumentID> relatedDocs = GetPaymentRelatedDocuments(document, DRDirection.Backward);
            relatedDocs.AddRange(GetPaymentRelatedDocuments(document, DRDirection.Forward));

            return relatedDocs;
        }

        public static List<DocumentID> GetPaymentRelatedDocuments(DocumentID document, DRDirection dir)
        {
            List<DocumentID> relatedDocs = new List<DocumentID>();

            InvoiceDAO invoiceDAO = new InvoiceDAO();
            CashDocDAO cashDAO = new CashDocDAO();

            // Only two combinations run a query: a payment document read backward, or an invoice
            // read forward. Every other type and direction pair returns an empty list.
            if (magazyn.Logika.Helpers.DocHlpr.IsPaymentType(document.Type) && dir == DRDirection.Backward)
            {
                //kierunek w tył - tu są faktury
                using (var reader = new dbReader(dbReaderTypes.Query, "SELECT [IDInvoice] FROM [dbo].[PaymentRelations] WHERE [IDCashDocument] = @ID",
                    new SqlParameter("@ID", document.ID)))
                {
                    while (reader.Read())
                    {
                        // Each row needs a separate GetDocumentType lookup for its invoice, so n
                        // related invoices cost n extra lookups.
                        relatedDocs.Add(new DocumentID(reader.ColumnInt("IDInvoice"), invoiceDAO.GetDocumentType(reader.ColumnInt("IDInvoice"))));
                    }
                }
            }
            else if (magazyn.Logika.Helpers.DocHlpr.IsInvoiceType(document.Type) && dir == DRDirection.Forward)
            {
                //kierunek w przód - tu są dokumenty kasowe
                using (var reader = new dbReader(dbReaderTypes.Query, "SELECT IDCashDocument FROM [dbo].[PaymentRelations] WHERE [IDInvoice] = @ID",
                    new SqlParameter("@ID", document.ID)))
                {
                    while (reader.Read())
                    {
                        // As above, each related cash document's type comes from its own
                        // GetDocumentType call.
                        relatedDocs.Add(new DocumentID(reader.ColumnInt("IDCashDocument"), cashDAO.GetDocumentType(reader.ColumnInt("IDCashDocument"))));
                    }
                }
            }

            return relatedDocs;
        }
    }
}
