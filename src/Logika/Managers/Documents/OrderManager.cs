/*
 * Adds order-specific rules on top of the generic document manager: whether an order may be
 * edited, splitting a whole-number line into single-unit lines, quantity checks that expand
 * library elements and can cap customer orders at stock, and how much of a line still needs
 * automatic assembly. All data access goes through the order DAO, which is the base Dao cast to
 * OrderDAO.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Items;
using System;
using System.Linq;
#nullable enable
using magazyn.Logika.Model.Libraries;
using magazyn.Properties;

using System.Windows.Forms;
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.Managers.Documents {
    public class OrderManager : DocumentManager {
        public OrderDAO OrdDAO { get { return (OrderDAO)Dao; } }

        public OrderManager(RRM docType) : base(docType) { }

        /// <summary>
        /// Returns false at the first failed check: edit permission for the document's type, then
        /// an order lock, then the time blockade and the document blockade. The last two need the
        /// order date, so the order is loaded before them.
        /// </summary>
        public bool CanEdit(int docID) {
            var type = OrdDAO.GetDocumentType(docID);
            if (!PermissionsDAO.Instance.IsOperationAllowed(OperationNames.GetEditDocumentOperationName(type)))
                return false;

            if (LocksDAO.Instance.IsLocked(docID, LockTypes.Order))
                return false;

            Order ord = new Order();
            ord.ID = docID;
            ord.Type = type;
            OrdDAO.FillDocument(ord);

            if (OrdDAO.IsTimeBlockadeForDocument(DocType, ord.Date))
                return false;

            if (OrdDAO.IsDocumentBlocked(docID, DocType, ord.Date))
                return false;

            return true;
        }

        /// <summary>
        /// Splits a line with whole quantity n into n lines of 1: it adds n-1 copies with amount 1,
        /// then sets the original to 1. For qty 4, three copies plus the original give four lines.
        /// A quantity of 1 or less is left unchanged, and above 100 the user must confirm.
        /// </summary>
        public bool BreakIntoPieces(int elementID) {
            decimal qty = OrdDAO.GetElementAmount(elementID);
            if (qty <= 1)
                return false;

            if (qty != Math.Floor(qty)) {
                MsgBox.ShowWarning("Ilość nie jest liczbą całkowitą.");
                return false;
            }

            if (qty > 100 && MsgBox.ShowQuestion("Uwaga: pozycja zostanie rozbita na @1 linii dokumentu. Może to spowolnić otwieranie i edycję bieżącego dokumentu. Czy na pewno chcesz kontynuować?", (int)qty) != DialogResult.Yes)
                return false;

            for (int i = 1; i < qty; i++) {
                OrdDAO.CopyElementWithAmount(elementID, 1);
            }

            OrdDAO.UpdateElementAmount(elementID, 1);
            return true;
        }

        public override void ValidateQuantity(decimal qty, int itemID, int elementID, int docID) {
            base.ValidateQuantity(qty, itemID, elementID, docID);
            // gdy SZP:

            if (itemID < 0) {
                foreach (LibraryElement el in LibraryDAO.Instance.GetLibraryElements(-itemID)) {
                    ValidateQuantity(qty * el.Amount, el.ArticleID, elementID, docID);
                    // wołanie rekurencyjne (może zawierać inny SZP, pozycji usługowej nie podlega ona walidacji):
                }
            }
            else {
                // blokada towarów już zamówionych: - tylko zamówienia od odbiorców
                if ((Ustawienia.BlockOrderedItems) && (DocType == RRM.ZamowienieOdOdbiorcy)) {
                    Article article = ArticlesDAO.Instance.GetArticle(itemID);
                    if (!article.IsService && article.AllowBlocking) {
                        DateTime dt = OrdDAO.GetDocumentDate(docID); //orderedQty jest odniesiona do aktualnego stanu towaru
                        decimal orderedQty = OrdDAO.GetOrderedItemQuantity(itemID, elementID);
                        decimal onStock = ArticlesHelper.Instance.OnStock(itemID, dt);

                        // This line's quantity is added to the already ordered quantity and
                        // compared with stock on the document date; for example, 5 already ordered
                        // plus 4 here against 8 on stock throws.
                        orderedQty += qty;
                        if (orderedQty > onStock)
                            throw new LMValidationException(string.Format(T.R("Łączna zamówiona ilość towaru: {0} przekracza aktualny stan: {1}."),
                                orderedQty.ToString(Fmt.FormatIlosci()), onStock.ToString(Fmt.FormatIlosci())));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the unrealized remainder minus stock, or 0 when the line is fully realized. For
        /// example, 10 ordered, 4 realized and 2 on stock give 4. The result is negative when stock
        /// exceeds the remainder.
        /// </summary>
        protected override decimal CalculateAmountToAutoAssembly(DocumentElement el, decimal onStock) {
            decimal realized = OrdDAO.GetOrderLineRealization(el.ID);
            if (el.Amount - realized <= 0)
                return 0;
            else
                return el.Amount - realized - onStock;
        }
    }
}
