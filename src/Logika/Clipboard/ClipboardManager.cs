using System;
using System.Collections.Generic;

namespace magazyn.Logika.Clipboard {

  /// <summary>
  /// Clipboard Manager enables sharing data between data grids. Design of this is similar to Windows Clipboard. 
  /// To clear clipboard call <see cref="Clear"/> method. To paste data use <see cref="Get"/> method, 
  /// copying to clipboard is enabled with <see cref="Push"/>.
  /// This class implements singleton pattern.
  /// </summary>
  class ClipboardManager {

    /// <summary>
    /// Clipboard row type is a wrapper to data put on clipboard. 
    /// </summary>
    private class ClipboarDataRow {
      /// <summary>
      /// Vaue inserted into clipboard
      /// </summary>
      public object RowData { get; set; }
      /// <summary>
      /// Type of value inserted into clipboard. 
      /// </summary>
      public ClipboardDataTypes RowDataType { get; set; }
    }

    /// <summary>
    /// Container for values. 
    /// </summary>
    List<ClipboarDataRow> m_data = new List<ClipboarDataRow>();

    /// <summary>
    /// A static reference to a singleton instance.
    /// </summary>
    static ClipboardManager m_instance;

    /// <summary>
    /// A singleton instance property.
    /// </summary>
    public static ClipboardManager Instance {
      // Lazy creation is not locked, so the singleton is meant for use from one thread, such as
      // the UI thread.
      get {
        if (m_instance == null)
          m_instance = new ClipboardManager();
        return m_instance;
      }
    }

    /// <summary>
    /// Indicates if the clipboard is empty.
    /// </summary>
    public bool IsEmpty
    {
      get { return m_data.Count == 0; }
    }

    /// <summary>
    /// Clears Clipboard
    /// </summary>
    public void Clear() {
      // Swaps in a new list, so lists returned earlier by Get are not affected.
      m_data = new List<ClipboarDataRow>();
    }

    /// <summary>
    /// Pushes data onto the clipboard
    /// </summary>
    /// <param name="type">Type of the data put on the clipboard</param>
    /// <param name="data">An object to be put on the clipboard</param>
    public void Push(ClipboardDataTypes type, object data) {
      // Duplicates are kept; pushing the same object twice returns it twice.
      m_data.Add(new ClipboarDataRow {RowDataType = type, RowData = data}); 
    }

    /// <summary>
    /// Returns data from clipboard. List represents all records of the same type as param.
    /// </summary>
    /// <param name="type">Type of searched objects</param>
    /// <returns>A list of data</returns>
    public List<object> Get(ClipboardDataTypes type) {
      // Returns items in push order; the result is an empty list when nothing of the type is
      // present.
      List<object> ret = new List<object>();
      foreach (ClipboarDataRow cdr in m_data) { 
        if (cdr.RowDataType == type)
          ret.Add(cdr.RowData);
      }

      return ret;
    }
  }
}
