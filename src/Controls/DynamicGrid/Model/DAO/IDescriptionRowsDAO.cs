/*
 * Description row operations: insert under an upper element, add to a document, remove, update
 * text, and test by id.
 */
namespace magazyn.Controls.DynamicGrid.Model.DAO
{
    interface IDescriptionRowsDAO
    {
        void InsertDescriptionRow(string text, int upperElementID);
        void AddDescriptionRow(string text, int docID);
        void RemoveDescriptionRow(int id);
        void UpdateDescriptionRow(int id, string text);
        bool IsDescriptionRow(int id);
        bool ContainsDescriptionRows(int id);
    }
}
