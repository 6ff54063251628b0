/*
 * Static helpers for item comparison and text layout. The comparison helpers cover images, byte
 * arrays, fonts and column-property arrays, and each treats two nulls as equal and a single null
 * as unequal. A direct enum cast maps an item rotation to a text rotation. A measurement helper
 * swaps width and height for quarter turns.
 */
using magazyn.Commons.GraphicsAdapters;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.IO;

namespace magazyn.MIRALIO.Model.Items
{
    public class ItemUtils
    {
        /// <summary>
        /// Compares pixel content rather than references. Both images are saved as PNG into one
        /// memory stream, and the Base64 text of the buffer after each save is compared. Two
        /// separately loaded copies of the same picture therefore count as equal.
        /// </summary>
        public static Boolean ImageCompareString(Image firstImage, Image secondImage)
        {
            if (firstImage == secondImage) return true;
            if (firstImage == null || secondImage == null) return false;
            else
            {
                MemoryStream firstStream = new MemoryStream();
                firstImage.Save(firstStream, System.Drawing.Imaging.ImageFormat.Png);
                string imageStr = Convert.ToBase64String(firstStream.ToArray());
                firstStream.Position = 0;
                secondImage.Save(firstStream, System.Drawing.Imaging.ImageFormat.Png);
                string imageStr2 = Convert.ToBase64String(firstStream.ToArray());
                firstStream.Dispose();
                if (imageStr.Equals(imageStr2)) return true;
                else return false;
            }
        }

        public static Boolean ByteArrayCompare(byte[] a1, byte[] a2)
        {
            if (a1 == null && a2 == null) return true;
            if (a1 == null || a2 == null) return false;
            if (a1.Length != a2.Length) return false;
            for (int i = 0; i < a1.Length; i++)
            {
                if (a1[i] != a2[i]) return false;
            }

            return true;
        }

        public static Boolean FontCompare(Font f1, Font f2)
        {
            if (f1 == f2) return true;
            if (f1 == null || f2 == null) return false;
            return f1.Equals(f2);
        }

        public static Boolean ColumnPropertiesCompare(ColumnProperties[] cp1, ColumnProperties[] cp2)
        {
            if (cp1 == cp2) return true;
            if (cp1 == null || cp2 == null) return false;
            if (cp1.Length != cp2.Length) return false;
            for (int i = 0; i < cp1.Length; i++)
            {
                // The reference check lets identical or both-null entries pass without calling
                // Equals; a single null entry makes the arrays unequal.
                if (cp1[i] != cp2[i])
                {
                    if (cp1[i] == null || cp2[i] == null) return false;
                    if (!cp1[i].Equals(cp2[i])) return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Zwraca prawidłowy constans rotacji tekstu, na podstawie
        /// rotacji elementu.
        /// </summary>
        /// <param name="rot"></param>
        /// <returns></returns>
        public static LMTextRotations ToLMTextRotation(MIRALIOItemRotations rot)
        {
            // The cast keeps the numeric value, so the result is right only while both enums give
            // each rotation the same number.
            return (LMTextRotations)rot;
        }

        /// <summary>
        /// Mierzy wielkość tekstu ciągu znaków z uwzględnieniem rotacji.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="txt"></param>
        /// <param name="font"></param>
        /// <param name="rotation"></param>
        /// <returns></returns>
        public static Size MeasureStringAndRotate(IGraphicsAdapter graphics, String txt, Font font, MIRALIOItemRotations rotation)
        {
            var ret = graphics.MeasureString(txt, font).ToSize();
			// A rotation whose numeric value isn't a multiple of 180 swaps the measured sides;
			// with a value of 90, text measuring 120×20 is reported as 20×120.
			if(((int)rotation) % 180 != 0)
            {
                ret = new Size(ret.Height, ret.Width);
            }
            return ret;
        }
    }
}
