namespace magazyn.Logika.DAO.Documents
{
    /// <summary>
    /// Error states the database procedures raise (RAISERROR ... state), read back through
    /// db.LastErrorCode. Procedures that report these cases must raise with the same state.
    /// </summary>
    public enum dboMessageNumbers
    {
        /// <summary>No delivery could be found for a serial number when the inventory is recalculated.</summary>
        SerialNumberDeliveryNotFoundRemanent = 10,

        /// <summary>More than one delivery source is assigned to a serial number when the inventory is recalculated.</summary>
        SerialNumberDeliveryToManyFoundRemanent = 11,
    }
}
