namespace magazyn.Commons.DataStructures
{
    /// <summary>
    /// Two values kept together. Unlike KeyValuePair both parts can be changed after creation.
    /// </summary>
    internal class Pair<TA, TB>
    {
        public TA A { get; set; }

        public TB B { get; set; }

        public Pair(TA a, TB b)
        {
            A = a;
            B = b;
        }
    }
}
