/*
 * Builds the printout SQL for purchase invoices and their corrections by loading a template file
 * and substituting its placeholders as text. The document type given at construction picks the
 * template, and any other type throws.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Documents;
using System;

using magazyn.Commons.Utils;
using magazyn.Logika.Accelerators;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents.Invoices;
using System.Data.SqlClient;
using magazyn.Commons.Enums;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Items;

namespace magazyn.Logika.Managers.Documents
{
    class PurchaseInvoiceManager : InvoiceManager
    {
        public PurchaseInvoiceManager( RRM docType )
            : base( docType )
        {
        }

        public override string GeneratePrintoutQuery(Invoice invoice, string templateLanguage)
        {
            string query = "";
            if (DocType == RRM.FakturaZakupowa)
            {
                query = db.R( "Szablony.6.PurchaseInvoices.sql" );                
                // Values are spliced into the SQL text: the UI language is quoted by hand, the
                // template language goes through SqlUtils.ToSQLString, and the invoice ID is
                // inserted as a number. No placeholder name is contained in another, so the order
                // of replacement does not matter.
                query = query.Replace( "@Lang", "'" + T.Language + "'" );
                query = query.Replace( "@TemplateLang", SqlUtils.ToSQLString( templateLanguage ) );
                query = query.Replace( "@InvoiceID", invoice.ID.ToString() );

                // Each currency placeholder gets an SQL fragment that CurrencyHelper builds from
                // the invoice's rate ID.
                query = query.Replace( "@VatCurrencyRateInfo", CurrencyHelper.GenerateDocumentCurrencyRateInfoAsSQL( invoice.VatCurrencyRateID ) );
                query = query.Replace( "@CurrencyRateInfo", CurrencyHelper.GenerateDocumentCurrencyRateInfoAsSQL( invoice.CurrencyRateID ) );
            }
            else if (DocType == RRM.KorektaFakturyZakupowej)
            {
                int InvoiceID = InvDAO.GetRelatedInvoiceID( invoice );
                var reldt = InvDAO.GetDocumentType( InvoiceID );

                query = db.R( "Szablony.7.PurchaseInvoicesCorr.sql" );
                query = query.Replace( "@Lang", "'" + T.Language + "'" );
                query = query.Replace( "@TemplateLang", SqlUtils.ToSQLString( templateLanguage ) );
                query = query.Replace( "@InvoiceID", invoice.ID.ToString() );
                
                query = query.Replace( "@VatCurrencyRateInfo", CurrencyHelper.GenerateDocumentCurrencyRateInfoAsSQL( invoice.VatCurrencyRateID ) );
                query = query.Replace( "@CurrencyRateInfo", CurrencyHelper.GenerateDocumentCurrencyRateInfoAsSQL( invoice.CurrencyRateID ) );
            }
            else
            {
                throw new Exception( "unsupported type of document: " + DocType );
            }

            return query;
        }

    }
}
