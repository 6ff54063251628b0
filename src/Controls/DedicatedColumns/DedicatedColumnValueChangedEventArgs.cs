using System;
using magazyn.Logika.Model.DedicatedColumns;

namespace magazyn.Controls.DedicatedColumns
{
    /// <summary>
    /// Kolumna dedykowana, której wartość zmieniono, i jej nowa wartość (DBNull.Value po usunięciu).
    /// </summary>
    public class DedicatedColumnValueChangedEventArgs : EventArgs
    {
        public DedicatedColumn Column { get; private set; }
        public object Value { get; private set; }

        public DedicatedColumnValueChangedEventArgs(DedicatedColumn column, object value)
        {
            Column = column;
            Value = value;
        }
    }
}
