/*
 * Holds the settings of one grid column: width, display order, caption, numeric precision,
 * visibility and summing. The named constructor derives the caption through T.R and the precision
 * from words in the column name, while Copy duplicates every setting. Summing is kept as a
 * three-state integer, so the class can tell a value that was never set from an explicit false.
 */
using System;

namespace magazyn.DynamicGrid.Model.Persistence {
  public class ColumnProperties {

    public int Width {
      get { return m_width; }
      set { m_width = value; }
    }
    private string m_displayName;

    public string DisplayName {
      get { return m_displayName; }
      set { m_displayName = value; }
    }
    public int DisplayIndex {
      get { return m_displayIndex; }
      set { m_displayIndex = value; }
    }
    private string m_name;

    public string Name {
      get { return m_name; }
      set { m_name = value; }
    }

    public int Precision {
      get { return m_precision; }
      set { m_precision = value; }
    }

    private bool m_isPrecisionable;
    public bool IsPrecisionable {
      get { return m_isPrecisionable; }
      set { m_isPrecisionable = value; }
    }

    private bool m_hidden;
    public bool Hidden {
      get { return m_hidden; }
      set { m_hidden = value; }
    }

    /// <summary>
    /// Reads true only when the state is 1. Setting either value leaves the unset state (-1), so
    /// the column then counts as initialized.
    /// </summary>
    public bool Summed {
      get { return m_summed == 1 ? true : false; }
      set { if (value) m_summed = 1; else m_summed = 0; }
    }

    /// <summary>
    /// True once the state is no longer -1. Setting true does nothing, and setting false resets to
    /// unset, which also makes Summed read false.
    /// </summary>
    public bool IsSummedInitializedFromDB {
      get { return m_summed == -1 ? false : true; }
      set { if (!value) m_summed = -1; }
    }

    private bool m_isSummable;
    public bool IsSummable {
      get { return m_isSummable; }
      set { m_isSummable = value; }
    }

    private string m_sumPhrase;
    public string SumPhrase {
      get { return m_sumPhrase; }
      set { m_sumPhrase = value; }
    }

    /// <summary>
    /// These initializers are overwritten by both constructors.
    /// </summary>
    private int m_width = AUTO_WIDTH;
    private int m_displayIndex = -1;
    private int m_precision = DefaultPrecision;
    private int m_summed = -1;

    public ColumnProperties(string name) {
      m_displayIndex = -1;
      m_displayName = T.R(name);
      m_name = name;
      m_precision = GetDefaultPrecision(name);
      m_width = AUTO_WIDTH;
    }

    public ColumnProperties() {
      m_displayIndex = -1;
      m_displayName = null;
      m_name = null;
      m_precision = GetDefaultPrecision(null);
      m_width = AUTO_WIDTH;
    }

    /// <summary>
    /// Assigning Summed always stores 0 or 1, so copying a column that is still unset gives a copy
    /// that reports itself initialized.
    /// </summary>
    public ColumnProperties Copy() {
      return new ColumnProperties() {
        DisplayIndex = this.DisplayIndex,
        DisplayName = this.DisplayName,
        Hidden = this.Hidden,
        Name = this.Name,
        Precision = this.Precision,
        Width = this.Width,
        IsPrecisionable = this.IsPrecisionable,
        IsSummable = this.IsSummable,
        Summed = this.Summed,
        SumPhrase = this.SumPhrase
      };

    }

    public static readonly int AUTO_WIDTH = -1;

    /// <summary>
    /// Constructors replace this value with GetDefaultPrecision, which returns its own literal 2
    /// rather than this field.
    /// </summary>
    public static int DefaultPrecision = 2;

    public override string ToString() {
      return T.R(m_name);
    }

    /// <summary>
    /// Matching is by lower-cased substring, checked in order. For example, "Stan magazynu"
    /// contains "stan" and gets the quantity places, and a name holding both "cena" and "stan"
    /// takes the price places. Null or empty names give 2.
    /// </summary>
    public static int GetDefaultPrecision(string columnName) {
      if (string.IsNullOrEmpty(columnName))
        return 2;
      else if (columnName.ToLower().Contains("cena"))
        return Ustawienia.MiejscaCeny;
      else if (columnName.ToLower().Contains("wartość"))
        return Ustawienia.MiejscaSumy;
      else if ((columnName.ToLower().Contains("ilość")) || (columnName.ToLower().Contains("stan")))
        return Ustawienia.MiejscaIlosci;
      else
        return 2;
    }
  }
}
