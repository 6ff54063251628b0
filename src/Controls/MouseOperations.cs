/*
 * Reads and sets the cursor position through WinForms and sends mouse button events through
 * user32's mouse_event at the cursor's current position. Where user32 or its entry point can't be
 * loaded, the event is skipped and a trace warning is written.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace magazyn.Controls
{
    /// <summary>
    /// Położenie kursora i symulowanie kliknięć myszą.
    /// </summary>
    public static class MouseOperations
    {
        /// <summary>
        /// Bit flags, so a press and a release can be sent in one call, for example LeftDown |
        /// LeftUp for a click.
        /// </summary>
        [Flags]
        public enum MouseEventFlags
        {
            LeftDown = 0x00000002,
            LeftUp = 0x00000004,
            MiddleDown = 0x00000020,
            MiddleUp = 0x00000040,
            Move = 0x00000001,
            Absolute = 0x00008000,
            RightDown = 0x00000008,
            RightUp = 0x00000010
        }

        /// <summary>
        /// Sequential layout keeps X then Y in memory order as two plain ints.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MousePoint
        {
            public int X;
            public int Y;

            public MousePoint(int x, int y)
            {
                X = x;
                Y = y;
            }
        }

        [DllImport("user32.dll")]
        private static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo);

        /// <summary>
        /// Goes through Cursor.Position, so positioning needs no user32 import.
        /// </summary>
        public static void SetCursorPosition(int x, int y)
        {
            Cursor.Position = new Point(x, y);
        }

        public static void SetCursorPosition(MousePoint point)
        {
            SetCursorPosition(point.X, point.Y);
        }

        public static MousePoint GetCursorPosition()
        {
            Point position = Cursor.Position;
            return new MousePoint(position.X, position.Y);
        }

        /// <summary>
        /// Zdarzenie myszy w bieżącym położeniu kursora.
        /// </summary>
        public static void MouseEvent(MouseEventFlags value)
        {
            // The event is sent with the cursor position read just before the call.
            MousePoint position = GetCursorPosition();
            try
            {
                mouse_event((int)value, position.X, position.Y, 0, 0);
            }
            catch (DllNotFoundException ex)
            {
                // Poza Windows (Mono) nie ma user32: zdarzenie nie jest symulowane.
                Trace.TraceWarning("MouseOperations.MouseEvent: " + ex.Message);
            }
            catch (EntryPointNotFoundException ex)
            {
                // The library was found but has no such entry point; handled the same way, with a
                // warning and no event.
                Trace.TraceWarning("MouseOperations.MouseEvent: " + ex.Message);
            }
        }
    }
}
