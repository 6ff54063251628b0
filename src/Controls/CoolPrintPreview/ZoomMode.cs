/*
 * Print preview zoom choices, internal to the assembly, ordered ActualSize 0 through TwoPages 3,
 * with Custom last at 4.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using magazyn.Commons.GraphicsAdapters;
using magazyn.Controls;

namespace magazyn.Controls.CoolPrintPreview
{
    enum ZoomMode
    {
        ActualSize,
        FullPage,
        PageWidth,
        TwoPages,
        Custom
    }
}
