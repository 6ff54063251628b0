/*
 * Reader input kinds: Query is 0, FileWithQuery is 1.
 */
namespace magazyn
{
    public enum dbReaderTypes { Query, FileWithQuery }
}
