using System;

namespace magazyn.Controls.DedicatedColumns
{
    /// <summary>
    /// Nowa wysokość kontrolki pól dedykowanych.
    /// </summary>
    public class ChangeHeightEventArgs : EventArgs
    {
        public int NewHeight { get; private set; }

        public ChangeHeightEventArgs(int newHeight)
        {
            NewHeight = newHeight;
        }
    }
}
