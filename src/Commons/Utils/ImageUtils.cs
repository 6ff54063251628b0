/*
 * Decodes Base64 text into an Image; the memory stream is left open because the image keeps
 * reading from it.
 */
using System;
using System.Drawing;
using System.IO;

namespace magazyn.Commons.Utils
{
    class ImageUtils
    {
        public static Image FromBase64String(string str)
        {
            if (string.IsNullOrEmpty(str))
                throw new ArgumentNullException("str");

            return Image.FromStream(new MemoryStream(Convert.FromBase64String(str)));
        }
    }
}
