namespace magazyn.Controls.DynamicGrid
{
    class DGCCommons
    {
        // The prefix is used to mark hidden columns.
        public const string HIDDEN_COLUMN_PREFIX = "_HIDDEN_";
    }
}
