/*
 * Manages assembly documents, in which materials from a product's material library are written out
 * and the product is written in. A stock check walks each library element and its replacements and
 * reports the first material that is short or needs serial numbers. The assembling path creates or
 * reuses a document, draws each material from the element's article and then its replacements in
 * order, and adds a product line priced from the document value. The saving paths expand negative
 * article IDs into library elements, and can split a line per delivery or merge it into an
 * existing groupable line before handing it to AsmDAO. For an unfinished two-step assembly,
 * several queries switch from their ElementuRuchuMagazynowego or RuchMagazynowy files to the
 * AssemblyLines files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Items;
using magazyn.Commons.Utils;
using magazyn.Logika.Model.Libraries;
using magazyn.Logika.Accelerators;
using System.Data;
using magazyn.Commons.Enums;
using Str = magazyn.Commons.Utils.Str;
using System.Data.SqlClient;
using System.Diagnostics;
using magazyn.Logika.NumberGenerators.DocumentNumeration;

namespace magazyn.Logika.Managers.Documents
{
    /// <summary>
    /// Document manager for RRM.Kompletacja documents; element storage goes through AsmDAO and
    /// value queries through db SQL files.
    /// </summary>
    public class AssemblyManager : DocumentManager
    {
        /// <summary>
        /// Casts the inherited Dao, so it throws InvalidCastException if the base holds a DAO of
        /// any other type.
        /// </summary>
        public AssemblyDAO AsmDAO { get { return (AssemblyDAO)Dao; } }

        public AssemblyManager( RRM docType )
            : base( docType )
        {
        }

        /// <summary>
        /// Convenience overload that discards the detail record and returns only the check result.
        /// </summary>
        internal MaterialsCheck AreProductMaterialsOnStock( int productID, decimal qty, System.DateTime docDate )
        {
            MaterialsCheckData mcd;
            return AreProductMaterialsOnStock( productID, qty, docDate, out mcd );
        }

        /// <summary>
        /// Checks library elements in order and stops at the first one that fails, so OK means
        /// every non-service element passed. The required amount is the element's Amount times qty,
        /// and stock of the main article plus all replacements at docDate is pooled. Example:
        /// Amount 2 and qty 3 need 6; stock 4 on the main article and 1 on a replacement leaves 1,
        /// so the result is NoStock with RequiredQty 6, OnStock 5 and MissingQty 1.
        /// </summary>
        internal MaterialsCheck AreProductMaterialsOnStock( int productID, decimal qty, System.DateTime docDate, out MaterialsCheckData missingMaterialData )
        {
            // The record starts as OK, so a product whose library passes every check returns it
            // with only ProductID filled.
            missingMaterialData = new MaterialsCheckData() { Result = MaterialsCheck.OK, ProductID = productID };
            int matLibID = ArticlesDAO.Instance.GetMaterialLibID( productID );
            // -1 from GetMaterialLibID marks a product without a material library; a library with
            // no elements still yields OK.
            if (matLibID == -1)
            {
                missingMaterialData.Result = MaterialsCheck.NoMaterials;
                return missingMaterialData.Result;
            }

            foreach (var e in LibraryDAO.Instance.GetLibraryElements( matLibID ))
            {
                // Services are skipped, so they are never checked for stock or serials.
                if (ArticlesDAO.Instance.IsService( e.ArticleID ))
                {
                    continue;
                }

                // Copying Replacements into a new list keeps the Insert below from altering the
                // library element itself.
                List<int> articleIDs = new List<int>( e.Replacements );
                // The main article goes first; the order has no effect on the pooled sum here but
                // decides the draw order in AssemblyProducts.
                articleIDs.Insert( 0, e.ArticleID );

                decimal remainingQty = e.Amount * qty;
                decimal pool = 0;
                foreach (var aID in articleIDs)
                {
                    decimal onStock = ArticlesDAO.Instance.OnStock( aID, docDate );
                    // remainingQty goes negative when stock exceeds the need; only a positive
                    // remainder counts as missing.
                    remainingQty -= onStock;
                    pool += onStock;
                }

                if (remainingQty > 0)
                {
                    missingMaterialData.MissingMaterialID = e.ArticleID;

                    missingMaterialData.RequiredQty = e.Amount * qty;
                    missingMaterialData.OnStock = pool;
                    missingMaterialData.MissingQty = remainingQty;

                    missingMaterialData.Result = MaterialsCheck.NoStock;
                    return missingMaterialData.Result;
                }

                // The serial check runs only after stock passes, and it looks at the main article
                // only, not at its replacements.
                if (SerialNumbersDAO.Instance.RequireSerials( e.ArticleID ))
                {
                    missingMaterialData.MissingMaterialID = e.ArticleID;

                    missingMaterialData.Result = MaterialsCheck.MaterialsRequireSN;
                    return missingMaterialData.Result;
                }
            }

            return missingMaterialData.Result;
        }

        /// <summary>
        /// Gives out one product by means of material substitution. Different materials are used in sequence, 
        /// as needed, to gather all required amounts.
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="qty"></param>
        /// <param name="docDate"></param>
        /// <returns>Docid of created document</returns>
        internal int AssemblyProduct( int productID, decimal qty, System.DateTime docDate )
        {
            // Wraps the single product in a one-entry map so the multi-product path does all the
            // work; -1 comes back when nothing was created.
            Dictionary<int, decimal> productToQty = new Dictionary<int, decimal>();
            productToQty[productID] = qty;
            return AssemblyProducts( productToQty, docDate );
        }

        /// <summary>
        /// Same as above but can append to an existing document given in docID; -1 there asks for a
        /// new one.
        /// </summary>
        internal bool AssemblyProduct( int productID, decimal qty, System.DateTime docDate, ref int docID )
        {
            Dictionary<int, decimal> productToQty = new Dictionary<int, decimal>();
            productToQty[productID] = qty;
            return AssemblyProducts( productToQty, docDate, ref docID );
        }
        /// <param name="productToQty"></param>
        /// <param name="docDate"></param>
        /// <returns>DocID if creating new document, else DocumentID.INVALID ID </returns>
        internal int AssemblyProducts( Dictionary<int, decimal> productToQty, System.DateTime docDate )
        {
            // When the inner call returns false, -1 is returned, whatever docID was set to after a
            // deletion.
            int docID = -1;
            if (AssemblyProducts( productToQty, docDate, ref docID ))
            {
                return docID;
            }
            return -1;
        }

        /// <param name="productToQty"></param>
        /// <param name="docDate"></param>
        /// <param name="docID">[IN/OUT] DocID of document. If set to -1 then new clean document is created</param>
        internal bool AssemblyProducts( Dictionary<int, decimal> productToQty, System.DateTime docDate, ref int docID )
        {
            // Only a document created in this call is deleted when it ends up empty or an
            // exception occurs; a caller's document keeps any elements saved before the failure.
            bool shouldDeleteEmptyDoc = (docID == -1);

            try
            {
                if (docID == -1)
                {
                    // A new document is created in the current warehouse for the current user,
                    // then numbered and dated before any element is saved.
                    docID = this.AsmDAO.CreateDocument( RRM.Kompletacja, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika );
                    string num = DocumentNumberManager.Instance.GenerateNumberMCA( RRM.Kompletacja );
                    this.AsmDAO.SetDocumentNumber( docID, num );

                    this.AsmDAO.SetDocumentDate( docID, docDate );
                }

                // doc is used only for the two-step check and for pricing the product lines.
                var doc = (Assembly)AsmDAO.GetDocument( new DocumentID( docID, RRM.Kompletacja ) );

                // A two-step assembly is finished with the default state and reloaded, so doc
                // reflects that state when DefaultValueForProduct picks its query.
                if (doc.IsTwoStepAssembly)
                {
                    AsmDAO.FinishAssembly( doc, AsmDAO.GetDefaultStateID(), null );
                    doc = (Assembly)AsmDAO.GetDocument( new DocumentID( docID, RRM.Kompletacja ) );
                }

                int createdElements = 0;
                foreach (var productID in productToQty.Keys)
                {
                    decimal qty = productToQty[productID];

                    int matLibID = ArticlesDAO.Instance.GetMaterialLibID( productID );
                    // Products without a material library get neither material lines nor a product
                    // line, and do not count toward createdElements.
                    if (matLibID != -1)
                    {
                        foreach (var e in LibraryDAO.Instance.GetLibraryElements( matLibID ))
                        {
                            decimal amountRequired = e.Amount * qty;

                            List<int> articleIDs = new List<int>( e.Replacements );
                            articleIDs.Insert( 0, e.ArticleID );

                            // Stock is drawn greedily, main article first, each article giving at
                            // most what is still needed. Example: need 6 with main stock 4 and
                            // replacement stock 5 takes 4 from the main and 2 from the
                            // replacement, then stops at 0. If all stock together falls short, the
                            // remainder is simply not saved and no error is raised.
                            foreach (var aID in articleIDs)
                            {
                                decimal amountFromArticle = Math.Min( ArticlesDAO.Instance.OnStock( aID, docDate ), amountRequired );

                                // Articles with zero or negative stock add no line.
                                if (amountFromArticle <= 0)
                                {
                                    continue;
                                }

                                AssemblyElement element = new AssemblyElement();
                                element.Amount = amountFromArticle;
                                element.ArticleID = aID;
                                element.DocumentID = docID;
                                element.DocumentType = RRM.Kompletacja;
                                element.UserID = Ustawienia.IdUzytkownika;

                                this.AsmDAO.SaveElement( element, null, false );


                                amountRequired -= amountFromArticle;

                                // Each draw is at most amountRequired, so it reaches exactly zero
                                // when covered and never goes below.
                                if (amountRequired == 0)
                                {
                                    break;
                                }
                            }

                        }

                        // The product line is added even when materials were only partly covered
                        // or none were found.
                        AssemblyElement productElement = new AssemblyElement();
                        productElement.Amount = qty;
                        productElement.ArticleID = productID;
                        productElement.DocumentID = docID;
                        productElement.DocumentType = RRM.Kompletacja;
                        productElement.UserID = Ustawienia.IdUzytkownika;

                        // DefaultValueForProduct with -1 excludes no element and runs after this
                        // product's material lines are saved; its total is divided by qty to give
                        // a unit price, e.g. 120 over qty 4 gives 30.
                        productElement.Price = this.DefaultValueForProduct( doc, -1 ) / qty;    //from materials only

                        AsmDAO.SaveElement( productElement, null, true );

                        createdElements++;
                    }
                }

                // When no product had a material library, a document created here is removed and
                // docID becomes DocumentID.INVALID_ID, while a caller's document is kept.
                if (createdElements == 0)
                {
                    if (shouldDeleteEmptyDoc)
                    {
                        AsmDAO.DeleteDocument( docID, RRM.Kompletacja );
                        docID = DocumentID.INVALID_ID;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                // docID is still -1 if CreateDocument itself failed, so there is nothing to
                // delete; the exception is rethrown in every case.
                if ((docID != -1) && shouldDeleteEmptyDoc)
                {
                    AsmDAO.DeleteDocument( docID, RRM.Kompletacja );
                }
                throw;
            }


            return true;
        }

        /// <summary>
        /// Returns a table with materials missing in quantities of up to 3 decimal places. 
        /// Second and third decimal places are always zero.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        internal DataTable CheckForLackingMaterial(Assembly assembly)
        {
            // An unfinished two-step assembly is read from the AssemblyLines query file; every
            // other assembly uses the element query file.
            string sql = "ElementuRuchuMagazynowego.AssemblyLackingMaterial.sql";

            if (assembly.IsTwoStepAssembly && !assembly.IsFinished)
            {
                sql = "AssemblyLines.AssemblyLackingMaterial.sql";
            }

            return db.SqlSelect( sql, new SqlParameter( "@DocID", assembly.ID ) );
        }

        /// <summary>
        /// Calculates maximum amount of the item which may be present in the document.
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="itemID"></param>
        /// <param name="excludeElementID">Excludes amount covered by other element</param>
        internal decimal GetMaterialQtyLimit(Assembly assembly, int itemID, int excludeElementID )
        {
            // Same file switch as CheckForLackingMaterial; excludeElementID is passed so that the
            // line being edited is left out of the limit.
            string sql = "ElementuRuchuMagazynowego.MaxMaterialQty.sql";

            if (assembly.IsTwoStepAssembly && !assembly.IsFinished)
            {
                sql = "AssemblyLines.MaxMaterialQty.sql";
            }

            return db.SqlDec( sql,
                                        db.Par( "@ItemID", itemID ),
                                        db.Par( "@DocID", assembly.ID ),
                                        db.Par( "@ExcludedElementID", excludeElementID ) );
        }

        /// <summary>
        /// Collects the document's stored elements and, for an unfinished two-step assembly, adds
        /// its AssemblyLines rows, each loaded by ID through FillAssemblyLineElement. Those rows
        /// are looked up by doc.AssemblyID, not by doc.ID.
        /// </summary>
        private List<DocumentElement> GetElements( Assembly doc )
        {
            List<DocumentElement> elementsList = new List<DocumentElement>();
            elementsList.AddRange( AsmDAO.GetElements( doc.ID ) );

            if (doc.IsTwoStepAssembly && !doc.IsFinished)
            {
                foreach (var line in AsmDAO.SelectIntList( "SELECT IDAssemblyLine FROM [dbo].[AssemblyLines] WHERE [IDAssembly] = @ID", "IDAssemblyLine",
                                                           new SqlParameter( "@ID", doc.AssemblyID ) ))
                {
                    var element = new AssemblyElement();
                    element.ID = line;
                    AsmDAO.FillAssemblyLineElement( element );
                    elementsList.Add( element );
                }
            }

            return elementsList;
        }

        /// <summary>
        /// True only for product lines of an unfinished two-step assembly; material lines are
        /// treated as ordinary elements even then.
        /// </summary>
        public bool StoredInAssemblyLinesTable(Assembly assembly, bool isProduct)
        {
            return assembly.IsTwoStepAssembly && !assembly.IsFinished && isProduct;
        }

        private string LocalizeQuery( string fileWithQuery, Assembly assembly, bool isProduct )
        {
            if (StoredInAssemblyLinesTable(assembly, isProduct))
            {
                // Only the file prefix is swapped, so each query routed here needs an
                // AssemblyLines file with the same remaining name.
                return fileWithQuery.Replace( "ElementuRuchuMagazynowego.", "AssemblyLines." );
            }

            return fileWithQuery;
        }

        public void UpdateElementPrice(Assembly assembly, bool isProduct, int elementID, decimal price)
        {
            // A false result from SqlNonQuery is passed with db.LastError to
            // ExceptionHelper.ThrowLMExceptionSoft.
            if (!db.SqlNonQuery( LocalizeQuery( "ElementuRuchuMagazynowego.UpdatePrice.sql", assembly, isProduct ),
                db.Par( "@Price", price ),
                db.Par( "@IDElementu", elementID ) ))
            {
                ExceptionHelper.ThrowLMExceptionSoft( db.LastError );
            }
        }

        /// <param name="element"></param>
        /// <returns>List of ID of lines saved</returns>
        internal List<int> SaveAssemblyLineProduct( AssemblyElement element )
        {
            List<int> createdLinesIDs = new List<int>();

            // A negative ArticleID stands for a library whose ID is its absolute value, e.g. -17
            // means library 17; each library element becomes its own product line with quantity
            // times the element's Amount.
            if (element.ArticleID < 0) //"fake id" of Library
            {
                int libID = -element.ArticleID;
                decimal quantity = element.Amount;

                foreach (var lElement in LibraryDAO.Instance.GetLibraryElements( libID ))
                {
                    // The caller's element object is overwritten on each pass and ends holding the
                    // last library element's values. Resetting ID makes every save a new line, and
                    // the recursive call expands any nested negative ID the same way.
                    element.Amount = quantity * lElement.Amount;
                    element.ArticleID = lElement.ArticleID;
                    element.ID = DocumentID.INVALID_ID;

                    createdLinesIDs.AddRange( SaveAssemblyLineProduct( element ) );
                }
            }
            else
            {
                createdLinesIDs.Add( AsmDAO.SaveAssemblyLineProduct( element ) );
            }

            return createdLinesIDs;
        }

        /// <param name="element"></param>
        /// <param name="deliveries"></param>
        /// <param name="isProduct"></param>
        /// <param name="serialNumbers"></param>
        /// <param name="flags"></param>
        /// <returns>List of ID of elements saved to database</returns>
        internal List<int> SaveElement( AssemblyElement element, Dictionary<int, decimal> deliveries, bool isProduct, Dictionary<int, List<string>> serialNumbers, 
                                  AssemblyDAO.SaveAssemblyElementFlags flags )
        {
            // Returns one ID for a positive article, or one per library element saved; the list
            // can be empty when every library element is skipped.
            List<int> createdElementsIDs = new List<int>();

            // Zero and negative IDs both take the library branch.
            if (element.ArticleID > 0) //valid article id
            {
                // Serials are looked up by article ID; an article missing from the map, or a null
                // map, passes null.
                createdElementsIDs.Add( SaveElementInternal( element, deliveries, isProduct, serialNumbers != null && serialNumbers.ContainsKey( element.ArticleID )
                                                                                                ? serialNumbers[element.ArticleID] : null, flags ) );
            }
            else //must be a library id
            {
                foreach (var lElement in LibraryDAO.Instance.GetLibraryElements( -element.ArticleID ))
                {
                    // Each library element works on a clone, so element keeps its library ID and
                    // total amount for the next multiplication.
                    AssemblyElement aElement = (AssemblyElement)element.Clone();
                    aElement.ArticleID = lElement.ArticleID;
                    aElement.Amount = lElement.Amount * element.Amount;

                    // For product lines, library members that are not products are dropped
                    // silently.
                    if (isProduct)
                    {
                        //can only retrieve products
                        if (ArticlesDAO.Instance.IsProduct( lElement.ArticleID ) == false)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Non-service materials are checked against stock at the document's date.
                        // On a shortfall the element is skipped unless SaveLackingLibs is set, in
                        // which case only the stock on hand is saved. Example: need 5 with stock 3
                        // saves nothing without the flag and 3 with it.
                        if (!ArticlesDAO.Instance.IsService( lElement.ArticleID ))
                        {
                            DateTime docDate = AsmDAO.GetDocumentDate( element.DocumentID );
                            decimal inStock = ArticlesHelper.Instance.OnStock( lElement.ArticleID, docDate );
                            if (inStock < aElement.Amount)
                            {
                                if ((flags & AssemblyDAO.SaveAssemblyElementFlags.SaveLackingLibs) == 0)
                                {
                                    continue;
                                }

                                aElement.Amount = inStock; //only save what can be covered
                            }
                        }

                        aElement.Price = ArticlesHelper.Instance.GetArticlePrice( lElement.ArticleID, PriceTypes.SuggestedPurchasePrice, DateTime.Now ); //aElement.Price gets overwritten, because it refers to the whole component, not to a library element
                    }

                    createdElementsIDs.Add(SaveElementInternal( aElement, deliveries, isProduct, serialNumbers != null && serialNumbers.ContainsKey( lElement.ArticleID )
                                                                                                ? serialNumbers[lElement.ArticleID] : null, flags ) );
                }
            }

            return createdElementsIDs;
        }

        /// <summary>
        /// Saves through one of three paths: one line per delivery, a merge into an existing
        /// groupable line, or a plain save.
        /// </summary>
        private int SaveElementInternal( DocumentElement element, Dictionary<int, decimal> deliveries, bool isProduct, List<string> serials, AssemblyDAO.SaveAssemblyElementFlags flags )
        {
            if (Ustawienia.SaveDocElementAsSeparateLines)
            {
                // Splitting applies only to new material lines with a deliveries map. Each
                // delivery with a positive quantity becomes its own line with a one-entry map, and
                // only the last line's ID is returned. If no delivery is positive, nothing is
                // saved and DocumentID.INVALID_ID comes back.
                if (element.ID == DocumentID.INVALID_ID && !isProduct && (deliveries != null))
                {
                    int lastElementID = DocumentID.INVALID_ID;
                    foreach (int delID in deliveries.Keys)
                    {
                        decimal delQty = deliveries[delID];
                        if (delQty <= 0)
                        {
                            continue;
                        }

                        List<string> subSerials = new List<string>();
                        // When art.UseSN is true, the serials belonging to this delivery are
                        // picked out and their count must equal its quantity exactly, e.g. a
                        // delivery of 3 needs exactly 3 serials.
                        if (art.UseSN( element.ArticleID ))
                        {
                            subSerials = SerialNumbersUtils.SubsetFromDelivery( serials, delID, element.ArticleID, element.Document.Date );
                            if (subSerials.Count != delQty)
                            {
                                throw new LMLogicException( "Serial numbers qty mismatch" );
                            }
                        }

                        // The same element is reused for every delivery; resetting its ID makes
                        // each pass insert a new line.
                        element.Amount = delQty;
                        element.ID = DocumentID.INVALID_ID;

                        // subSerials is an empty list rather than null when art.UseSN is false.
                        lastElementID = AsmDAO.SaveElement( element, new Dictionary<int, decimal>() { { delID, delQty } }, false, subSerials, flags );
                    }

                    return lastElementID;
                }
            }

            // Grouping turns the save of a new material line into an update of an existing line
            // for the same document and article. That line's amount, comment, deliveries and
            // serials are combined with the new ones.
            if (Ustawienia.ItemGroupingOnWarehouseDocuments && element.ID == DocumentID.INVALID_ID && !isProduct)
            {
                int candidateElementID = AsmDAO.FindGroupableElement( element.DocumentID, element.ArticleID );
                if (candidateElementID != DocumentID.INVALID_ID)
                {
                    AssemblyElement existingElement = (AssemblyElement)AsmDAO.GetElement( candidateElementID );

                    element.ID = candidateElementID;
                    // Example: an existing 4 plus a new 2 is saved as 6 under the existing line's
                    // ID.
                    element.Amount = element.Amount + existingElement.Amount;
                    if (!Str.IsEmpty( existingElement.Comment ))
                    {
                        // The comments are joined with a newline only when both are non-empty.
                        element.Comment = existingElement.Comment + (!Str.IsEmpty( element.Comment ) ? Environment.NewLine : "") + element.Comment;
                    }
                    
                    EmissionDAO edao = new EmissionDAO();
                    var existingDelMap = edao.GetDeliveriesMap( candidateElementID );
                    foreach (var key in existingDelMap.Keys)
                    {
                        // Existing delivery quantities are added into the caller's deliveries
                        // dictionary, which is changed in place.
                        deliveries.AddOrIncrement( key, existingDelMap[key] );
                    }

                    if (ArticlesDAO.Instance.UseSerialNumbers( existingElement.ArticleID ))
                    {
                        var existingSerials = SerialNumbersDAO.Instance.GetSerialNumbers( candidateElementID );
                        // A serial already on the existing line is rejected; otherwise the lists
                        // are combined and their count must equal the combined amount.
                        if (serials.Intersect( existingSerials ).ToList().Count > 0)
                        {
                            throw new LMLogicException( "Duplicated serials" );
                        }
                        serials.AddRange( existingSerials );

                        if (serials.Count != element.Amount)
                        {
                                throw new LMLogicException( "Serial numbers qty mismatch" );
                        }

                    }

                    // The merged delivery total must equal the merged amount, e.g. existing
                    // deliveries of 4 plus a new 2 against an amount of 6.
                    if (deliveries.Sum(x => x.Value) != element.Amount)
                    {
                        throw new LMLogicException( "deliveries qty mismatch" );
                    }
                }
            }

            // Plain path, also reached after a merge, with element.ID pointing at the existing
            // line.
            return AsmDAO.SaveElement( element, deliveries, isProduct, serials, flags );
        }

        /// <summary>
        /// Override used by the base DocumentManager; it returns true only when DocType is
        /// RRM.Kompletacja.
        /// </summary>
        protected override bool VerifyAddItemsForSerialsDocType()
        {
            return RRM.Kompletacja.In( DocType );
        }

        /// <summary>
        /// Adds one material line whose amount is the number of serials. The serials must be
        /// present in the current warehouse at the date, and their delivery map is built with the
        /// Exception action for any serial that has no delivery.
        /// </summary>
        protected override void AddElementWithSerialNumbers(int docID, RRM docType, DateTime date, int itemID, int dstWarehouse, List<string> serials)
        {
            SerialNumbersDAO.Instance.VerifySerialNumbersPresence( -1, itemID, serials, SerialNumberStockRelation.Present, Magazyny.AktualnyMagazyn.Id, date );
            var deliveriesMap = SerialNumbersDAO.Instance.GetDeliveriesMapForSerials( serials, itemID, date, SerialNumbersDAO.NoDeliveryForSerialAction.Exception );

            AssemblyElement element = new AssemblyElement();
            element.DocumentID = docID;
            element.DocumentType = docType;
            element.ArticleID = itemID;
            element.Amount = serials.Count;

            AsmDAO.SaveElement( element, deliveriesMap, false, serials, AssemblyDAO.SaveAssemblyElementFlags.None );
        }


        /// <param name="assembly"></param>
        /// <param name="productElementID"></param>
        /// <returns>Suggested initial/default price for product line</returns>
        public decimal DefaultValueForProduct(Assembly assembly, int productElementID)
        {
            // Product value of the assembly, with productElementID left out; the AssemblyLines
            // file is used only when product lines are stored there.
            string sql = "RuchMagazynowy.AssemblyProductValue.sql";
            if (this.StoredInAssemblyLinesTable( assembly, true ))
            {
                sql = "AssemblyLines.AssemblyProductValue.sql";
            }

            decimal val = db.SqlDec( sql,
                                        db.Par( "@DocID", assembly.ID ),
                                        db.Par( "@ExcludedElementID", productElementID ) );
            // -1 marks an SQL error; it is traced with db.LastError and turned into a zero price
            // instead of an exception.
            if (val == -1m)
            {
                Trace.TraceWarning( "DefaultValueForProduct error: " + db.LastError );
                return 0m;
            }
            return val;
        }

        internal decimal GetMaterialsValue(Assembly assembly)
        {
            return GetAssemblyValue( assembly, Trilean.False );
        }

        internal decimal GetProductsValue(Assembly assembly)
        {
            return GetAssemblyValue( assembly, Trilean.True );
        }

        /// <summary>
        /// Trilean.Unset adds the product and material totals through two recursive calls. Only the
        /// products total switches to AssemblyLines for an unfinished two-step assembly, matching
        /// StoredInAssemblyLinesTable. A -1 result goes to ExceptionHelper.ThrowLMExceptionSoft
        /// instead of being turned into 0.
        /// </summary>
        internal decimal GetAssemblyValue(Assembly assembly, Trilean products)
        {
            if (products == Trilean.Unset)
            {
                return GetAssemblyValue( assembly, Trilean.True ) + GetAssemblyValue( assembly, Trilean.False );
            }

            string sql = "ElementuRuchuMagazynowego.AssemblyValue.sql";
            if (products == Trilean.True && assembly.IsTwoStepAssembly && !assembly.IsFinished)
            {
                sql = "AssemblyLines.AssemblyValue.sql";
            }

            decimal val = db.SqlDec( sql,
                                        db.Par( "@Products", products ),
                                        db.Par( "@ID", assembly.ID ) );

            if (val == -1m)
            {
                ExceptionHelper.ThrowLMExceptionSoft( db.LastError );
            }

            return val;
        }
        /// <summary>
        /// Detail record filled by AreProductMaterialsOnStock. MissingMaterialID is the main
        /// article even when replacements were pooled, and the quantity fields are set only for
        /// NoStock.
        /// </summary>
        internal class MaterialsCheckData
        {
            internal MaterialsCheck Result;    //OK, No materials, NoStock, Materials require SN
            internal int ProductID;            
            internal int MissingMaterialID;    //material that is missing or requires SN
            internal decimal OnStock;          //quantity on stock (if missing materials result)
            internal decimal MissingQty;       //quantity missing from stock
            internal decimal RequiredQty;      //quantity of missing material required for the product
        }

        /// <summary>
        /// NoMaterials means the product has no material library, not that its library is empty.
        /// </summary>
        internal enum MaterialsCheck
        {
            OK,
            NoStock,
            MaterialsRequireSN,
            NoMaterials
        }
    }
}
