/*
 * IsMatch tests a document change. The two Execute methods take document or document line change
 * arguments.
 */
using magazyn.Logika.DocumentEvents.EventArg;

namespace magazyn.Logika.DocumentEvents.Triggers
{
    interface IDocumentTrigger
    {
        bool IsMatch(DocumentChangedEventArgs args);        
        void ExecuteForDocument(DocumentChangedEventArgs args);
        void ExecuteForDocumentLine(DocumentLineChangedEventArgs args);
    }
}
