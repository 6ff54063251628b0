namespace magazyn.Logika.Accelerators
{
    /// <summary>
    /// Values for SelvaRioForm.SizePersistenceFlags (bits SPF_IGNORE_HEIGHT = 1, SPF_IGNORE_WIDTH = 2).
    /// </summary>
    public static class SizePersistencyFlags
    {
        /// <summary>
        /// Size and position are read and saved; no dimension is ignored.
        /// </summary>
        public const int Persist_Size = 0;

        /// <summary>
        /// The saved width and height are not applied on load (the position still is).
        /// </summary>
        public const int DontLoadSize = 0x01 | 0x02;
    }

    /// <summary>
    /// The same flags under the name used by the element editors.
    /// </summary>
    public static class FormSizePersist
    {
        public const int Size = SizePersistencyFlags.Persist_Size;
    }
}
