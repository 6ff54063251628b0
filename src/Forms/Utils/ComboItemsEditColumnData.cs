namespace magazyn.Forms.Utils
{
  /// <summary>
  /// An extra column of the table edited in frmComboItemsEdit. Bool columns with the same Group
  /// exclude each other: checking one clears the others in the row.
  /// </summary>
  public class ComboItemsEditColumnData
  {
    /// <summary>
    /// Checks a new value; throws (e.g. LMLogicException) with a message when the value is wrong.
    /// </summary>
    public delegate void ValidatorDelegate( object value );

    public string ColumnName { get; private set; }
    public string Header { get; private set; }
    public ComboItemsEditColumnDataTypes DataType { get; private set; }
    public string Group { get; private set; }

    /// <summary>
    /// Text length limit of a String column; 0 means no limit.
    /// </summary>
    public int MaxLength { get; set; }

    /// <summary>
    /// Upper limit of an Int column; 0 means no limit.
    /// </summary>
    public int MaxValue { get; set; }

    public ValidatorDelegate Validator { get; set; }

    public ComboItemsEditColumnData( string columnName, string header, ComboItemsEditColumnDataTypes dataType )
      : this( columnName, header, dataType, null )
    {
    }

    public ComboItemsEditColumnData( string columnName, string header, ComboItemsEditColumnDataTypes dataType, string group )
    {
      ColumnName = columnName;
      Header = header;
      DataType = dataType;
      Group = group;
    }
  }
}
