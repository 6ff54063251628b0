namespace magazyn.Forms.SerialNumbers
{
    /// <summary>
    /// Serial number uniqueness modes as numbered in the SerialsUniqueness setting
    /// (SerialNumbersUniquenessTypes: Global = 0, Item = 1). WarehouseWithAttribute, duplicates
    /// allowed after a prompt when the number is on stock in another warehouse, has no value in
    /// that setting, so the setting never selects it.
    /// </summary>
    public enum SerialsUniquenessOptions
    {
        Global = SerialNumbersUniquenessTypes.Global,
        Item = SerialNumbersUniquenessTypes.Item,
        WarehouseWithAttribute = 2
    }
}
