/*
 * Draws a GS1-128 barcode whose data is built from a list of Application Identifier entries, each
 * reading a column from the data cursor. GenerateGs1LabelDataString turns every entry into its
 * identifier prefix and a value shaped by that identifier, such as padded, trimmed, converted
 * dates or six-digit weights. It puts FNC1 at the start and after variable-length fields, and it
 * throws if the data breaks a rule or exceeds MaxDataLength. DrawItem draws the barcode through
 * the base class, grows the item once if the base reports the bars don't fit, and can then write a
 * readable copy of the data on a white strip along one edge. The font is owned by the item and
 * disposed when it is replaced or when the item is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Xml.Serialization;

using magazyn.Commons.GraphicsAdapters;
using magazyn.Commons.Utils;
using magazyn.Logika.GS1;
using magazyn.Logika.Helpers;
using magazyn.MIRALIO.Model.Attributes;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.Model.Serializers;
using magazyn.MIRALIO.Utils;

using SC = magazyn.Commons.Utils.SafeConverter;

namespace magazyn.MIRALIO.Model.Items
{
    /// <summary>
    /// Kod GS-1 128 dla magazynu.
    /// </summary>
    public class MIRALIOGs1Item : MIRALIOCodableItem
    {
        /// <summary>
        /// One identifier entry: which identifier, the data column to read, and the number of
        /// decimals used by the weight identifiers.
        /// </summary>
        public class Gs1LabelData
        {
            public Gs1IzTypes IzType { get; set; }

            public string Column { get; set; }

            public int Precision { get; set; }

            public int GetIZ()
            {
                return GetIZ(Precision);
            }

            /// <summary>
            /// Only the two weight types fold the decimal count into the number, so IZ_310N with
            /// precision 2 gives 3102 and IZ_330N with precision 3 gives 3303; every other type
            /// returns the enum's integer value.
            /// </summary>
            public int GetIZ(int prec)
            {
                if (IzType == Gs1IzTypes.IZ_310N)
                {
                    return 3100 + prec;
                }

                if (IzType == Gs1IzTypes.IZ_330N)
                {
                    return 3300 + prec;
                }

                return (int)IzType;
            }

            /// <summary>
            /// Entries are equal when type, column and precision all match; Gs1Item.Equals relies
            /// on this to compare label lists one entry at a time.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is Gs1LabelData)
                {
                    Gs1LabelData data = obj as Gs1LabelData;
                    if (data.IzType == IzType && data.Column == Column && data.Precision == Precision)
                    {
                        return true;
                    }
                }

                return false;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        protected Font m_font;

        #region Public Properties

        /// <summary>
        /// Not serialized directly; FontSerializer carries the font through XML instead.
        /// </summary>
        [XmlIgnore]
        [LocalizedDisplayName("Czcionka")]
        public Font Font
        {
            get
            {
                return m_font;
            }

            // The old font is disposed before it is replaced, so a Font assigned here belongs to
            // this item from then on.
            set
            {
                if (m_font != null)
                {
                    m_font.Dispose();
                }

                m_font = value;
                OnItemChanged();
            }
        }

        [Browsable(false)]
        public FontSerializer FontSerializer
        {
            get
            {
                return FontSerializer.FromFont(m_font);
            }

            // Used when loading from XML; unlike the Font setter it does not call OnItemChanged.
            set
            {
                if (m_font != null)
                {
                    m_font.Dispose();
                }

                m_font = value.ToFont();
            }
        }

        [Editor(typeof(magazyn.MIRALIO.UI.Controls.PropertyGrid.Gs1ItemConfigTypeEditor), typeof(UITypeEditor))]
        [LocalizedDisplayName("Ident. Zast.")]
        public List<Gs1LabelData> Gs1Labels
        {
            get
            {
                return m_gs1Labels;
            }
            // Assigning a new list marks the barcode for rebuilding; changing the existing list in
            // place does not set InvalidateBarcode.
            set
            {
                m_gs1Labels = value;
                InvalidateBarcode = true;
            }
        }

        /// <summary>
        /// Always CODE128, and the setter ignores the value, so the property grid can't change the
        /// symbology.
        /// </summary>
        [Browsable(false)]
        public override BARCODETYPE CodingType
        {
            get
            {
                return BARCODETYPE.CODE128;
            }

            set
            {
            }
        }

        /// <summary>
        /// Design mode has no data row, so the text lists only the identifier numbers of the
        /// configured entries.
        /// </summary>
        [Browsable(false)]
        public override string DesignModeValue
        {
            get
            {
                List<int> lst = new List<int>();
                foreach (Gs1LabelData item in this.Gs1Labels)
                {
                    lst.Add((int)item.IzType);
                }

                return Str.FormatMessage(T.R("Etykieta GS1 (IZ: @1)"), ListHelper.ToString(lst));
            }
        }

        /// <summary>
        /// Limit on the data length without FNC1 characters; 48 here, and the QR subclass raises
        /// it.
        /// </summary>
        protected virtual int MaxDataLength { get; set; } = 48;
        #endregion

        [LocalizedDisplayName("Pokaż etykietę")]
        [TypeConverter(typeof(magazyn.MIRALIO.UI.Controls.PropertyGrid.CustomBooleanConverter))]
        public bool ShowLabel { get; set; } = true;

        private List<Gs1LabelData> m_gs1Labels = new List<Gs1LabelData>();

        /// <summary>
        /// Marks the barcode as GS1 and for rebuilding, and gives the item its own font.
        /// </summary>
        public MIRALIOGs1Item() : base()
        {
            base.CodingType = BARCODETYPE.CODE128;
            m_barcode.IsGs1Barcode = true;
            InvalidateBarcode = true;
            m_font = new Font("Microsoft Sans Serif", 10);
        }

        public override void CopyTo(MIRALIOItemBase item)
        {
            base.CopyTo(item);
            MIRALIOGs1Item newItem = (MIRALIOGs1Item)item;
            newItem.ShowLabel = this.ShowLabel;
            // Entries are appended to the target's list and are the same Gs1LabelData objects, so
            // editing an entry through one item changes the other.
            newItem.Gs1Labels.AddRange(this.Gs1Labels.ToArray());

            // The target's font is released and replaced with a clone, so the two items never
            // share a Font object.
            if (this.m_font != null)
            {
                newItem.m_font = newItem.SafeDispose(newItem.Font);
                newItem.m_font = (Font)this.Font.Clone();
            }
        }

        public override object Clone()
        {
            MIRALIOGs1Item newItem = new MIRALIOGs1Item();
            this.CopyTo(newItem);
            return newItem;
        }

        /// <summary>
        /// Entries are compared in order, so the same entries in a different order are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is MIRALIOGs1Item))
            {
                return false;
            }

            MIRALIOGs1Item other = (MIRALIOGs1Item)obj;

            if (!base.Equals(other))
            {
                return false;
            }

            if (other.ShowLabel != this.ShowLabel)
            {
                return false;
            }

            if (other.Gs1Labels.Count != this.Gs1Labels.Count)
            {
                return false;
            }

            for (int i = 0; i < this.Gs1Labels.Count; i++)
            {
                if (!other.Gs1Labels[i].Equals(this.Gs1Labels[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal virtual string GenerateGs1LabelDataString(DataCursor dataCursor)
        {
            // The data always starts with the FNC1 character for the current coding type, which
            // marks the barcode as GS1.
            char FNC1 = Gs1Commons.FNC1(CodingType);
            string result = FNC1.ToString() ?? "";

            for (int i = 0; i < Gs1Labels.Count; i++)
            {
                Gs1LabelData data = Gs1Labels[i];
                // Each entry reads its column from the current row of the cursor.
                object val = dataCursor.GetValue(data.Column);

                // At least two digits are written, so a value below 10 gets a leading zero.
                string IZPrefix = $"{data.GetIZ():00}";

                switch (data.IzType)
                {
                    // The serial shipping container code is always exactly 18 characters: longer
                    // text is cut, and shorter text is padded on the right with spaces.
                    case Gs1IzTypes.IZ_00:
                        {
                            string sscc = SC.ToString(val);
                            if (sscc.Length > 18)
                                sscc = Str.TrimLength(sscc, 18);
                            if (sscc.Length < 18)
                                sscc = sscc.PadRight(18);
                            result += IZPrefix + sscc;
                        }
                        break;

                    case Gs1IzTypes.IZ_01:
                    case Gs1IzTypes.IZ_02:
                        {
                            string ean = SC.ToString(val);
                            // A GTIN needs 8 to 14 characters; a shorter or longer value throws
                            // instead of being fixed.
                            if (ean.Length > 14 || ean.Length < 8)
                                throw new Exception(Str.FormatMessage(T.R("Nieprawidłowy nr GTIN: @1"), val));
                            // Zeros are added on the left up to 14 digits, so "12345678" becomes
                            // "00000012345678".
                            for (int j = ean.Length; j < 14; j++)
                                ean = "0" + ean;
                            result += IZPrefix + ean;
                        }
                        break;

                    // These identifiers have variable length and are the only ones followed by an
                    // FNC1 separator.
                    case Gs1IzTypes.IZ_10:
                    case Gs1IzTypes.IZ_91:
                    case Gs1IzTypes.IZ_400:
                        {
                            // Limits are 30 for IZ_400 and 20 for IZ_10; IZ_91 gets 41 unless
                            // m_codingType is QR_CODE, where the 2000 stays.
                            int maxsize = 2000;
                            if (data.IzType == Gs1IzTypes.IZ_400)
                            {
                                maxsize = 30;
                            }
                            else if (data.IzType == Gs1IzTypes.IZ_10)
                            {
                                maxsize = 20;
                            }
                            else if (m_codingType != BARCODETYPE.QR_CODE)
                            {
                                maxsize = 41;
                            }
                            string sv = SC.ToString(val);
                            // An empty value skips the whole element, prefix included.
                            if (!Str.IsEmpty(sv))
                            {
                                // A batch number over 20 characters throws, while the other two
                                // identifiers are cut to their limit without an error.
                                if (data.IzType == Gs1IzTypes.IZ_10 && sv.Length > maxsize)
                                {
                                    throw new Exception(Str.FormatMessage(T.R("Nr serii przekracza 20 znaków: @1"), val));
                                }
                                sv = Str.TrimLength(sv, maxsize);
                                result += IZPrefix + sv;
                                // FNC1 ends a variable-length field only when another entry
                                // follows, since the end of the data ends the last field.
                                if (i < Gs1Labels.Count - 1)
                                {
                                    result += FNC1.ToString();
                                }
                            }
                        }
                        break;

                    case Gs1IzTypes.IZ_11:
                    case Gs1IzTypes.IZ_15:
                    case Gs1IzTypes.IZ_17:
                        {
                            // A DateTime is written as yyMMdd.
                            if (val is DateTime)
                            {
                                result += IZPrefix + ((DateTime)val).ToString("yyMMdd");
                            }
                            else if (val is string && ((string)val) is { } str)
                            {
                                str = str.Trim();
                                // Text after the first space, such as a time part, is dropped
                                // before parsing.
                                if (str.IndexOf(' ') >= 0)
                                    str = str.Substring(0, str.IndexOf(' '));
                                DateTime date;
                                // Strings must be in dd/MM/yyyy with the invariant culture; any
                                // other text or value type throws.
                                if (DateTime.TryParseExact(str, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture,
                                    System.Globalization.DateTimeStyles.None, out date))
                                {
                                    result += IZPrefix + date.ToString("yyMMdd");
                                }
                                else
                                {
                                    throw new Exception(Str.FormatMessage(T.R("Nieprawidłowa data ważności: @1"), val));
                                }
                            }
                            else
                            {
                                throw new Exception(Str.FormatMessage(T.R("Nieprawidłowa data ważności: @1"), val));
                            }
                        }
                        break;

                    // The weight is written as six digits with an implied decimal point, and the
                    // last digit of the identifier gives the number of decimals.
                    case Gs1IzTypes.IZ_310N:
                    case Gs1IzTypes.IZ_330N:
                        {
                            // More than 6 decimals can't fit in six digits, so the data is
                            // rejected.
                            if (data.Precision > 6)
                                throw new Exception("Too big precision");
                            decimal weight = SC.ToDec(val);
                            if (weight > new decimal(999999))
                                throw new Exception(Str.FormatMessage(T.R("Waga przekracza wartość maksymalną: @1 > @2"),
                                    weight.ToString(Fmt.FormatIlosci()), new decimal(999999).ToString(Fmt.FormatIlosci())));
                            int prec = data.Precision;
                            // This counts the digits before the decimal point: 12.5 gives
                            // floor(1.097)+1 = 2.
                            int fint = (int)Math.Floor(Math.Log10((double)weight)) + 1;
                            // A weight below 0.1 gives a negative count, for example 0.05 gives
                            // -1, which is raised to 1.
                            if (fint < 0)
                                fint = 1;
                            // Decimals are reduced so the integer digits still fit: 1234.5 with
                            // precision 3 has 4 integer digits, so precision drops to 2 and the
                            // prefix becomes 3102.
                            if ((6 - fint) < data.Precision)
                            {
                                prec = 6 - fint;
                                IZPrefix = $"{data.GetIZ(prec):00}";
                            }
                            System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
                            numberFormatInfo.NumberDecimalSeparator = ".";
                            numberFormatInfo.NumberGroupSeparator = "";
                            numberFormatInfo.NumberDecimalDigits = prec;
                            // The pattern has 6 - prec zeros, a dot and prec zeros, and the dot is
                            // then removed: 12.5 with precision 3 gives "012.500", then "012500";
                            // 1234.5 with precision 2 gives "123450".
                            string weightString = weight.ToString(new string('0', 6 - prec) + "." + new string('0', prec), numberFormatInfo).Replace(".", "");
                            // Any result other than six characters is rejected rather than
                            // written.
                            if (weightString.Length != 6)
                            {
                                throw new Exception("Wrong weight length: " + weightString);
                            }

                            result += IZPrefix + weightString;
                        }

                        break;

                    case Gs1IzTypes.IZ_37:
                        {
                            // The count is written as eight digits with leading zeros, so 42
                            // becomes "00000042".
                            int qty = Converter.AnyNumberTo<int>(val);
                            result += IZPrefix + Str.TrimLength(qty.ToString("D8"), 8);
                        }
                        break;

                    default:
                        throw new Exception("Unsupported type of IZ: " + data.IzType);
                }
            }

            // FNC1 characters are removed before counting, so only the data characters count
            // toward MaxDataLength.
            if ((result.Replace(FNC1.ToString() ?? "", "")).Length > MaxDataLength)
            {
                throw new Exception(Str.FormatMessage(T.R("Długość danych etykiety GS1 nie mogą przekraczać @1 znaków: @2"), MaxDataLength, result));
            }

            return result;
        }

        public override void DrawItem(IGraphicsAdapter graphics, PrintingContext context)
        {
            // If the bars don't fit, the base throws BarcodeWidthException carrying the needed
            // length, and the item is grown along the barcode's long side and drawn once more.
            try
            {
                base.DrawItem(graphics, context);
            }
            catch (BarcodeWidthException e)
            {
                // spróbuj powiększyć etykietę
                if (this.IsOrthogonalRotation && ItemSize.Height < e.EncodedValueLength)
                {
                    // When IsOrthogonalRotation is true the code runs along the height, so the
                    // height is raised to the needed length; a second failure is not caught.
                    this.ItemSize = new Size(ItemSize.Width, e.EncodedValueLength);
                    base.DrawItem(graphics, context);
                }
                else if (!this.IsOrthogonalRotation && ItemSize.Width < e.EncodedValueLength)
                {
                    // Otherwise the width is raised; if the item was already big enough in that
                    // direction, the exception is rethrown unchanged.
                    this.ItemSize = new Size(e.EncodedValueLength, ItemSize.Height);
                    base.DrawItem(graphics, context);
                }
                else
                    throw;
            }

            // Print mode shows the encoded value, while design mode shows the identifier summary.
            string value = this.Value;
            if (!context.IsPrintMode)
                value = this.DesignModeValue;

            if (ShowLabel && !Str.IsEmpty(value))
            {
                // The data is turned into readable text by Gs1Helper before it is measured and
                // drawn.
                string label = Gs1Helper.ParenthesisLabelData(value, CodingType);
                SizeF sz = graphics.MeasureString(label, m_font);
                Size size = new Size((int)Math.Ceiling(sz.Width), (int)Math.Ceiling(sz.Height));
                Rectangle rf = Rectangle.Empty;
                Point p = Point.Empty;
                // The text strip sits on the edge that matches the rotation and is centered along
                // the barcode's length.
                switch (this.Rotation)
                {
                    // The rotated text stands on the left edge, and the measured height becomes
                    // the strip's width.
                    case MIRALIOItemRotations.Rotate90:
                        rf = new Rectangle(Point.X, Point.Y, size.Height, m_image.Height);
                        p = new Point(Point.X, Point.Y + (ItemSize.Height - size.Width) / 2);
                        break;

                    // Here the text runs along the top edge.
                    case MIRALIOItemRotations.Rotate180:
                        rf = new Rectangle(Point.X, Point.Y, m_image.Width, size.Height);
                        p = new Point(this.Left + (ItemSize.Width - size.Width) / 2, Point.Y);
                        break;

                    // The strip is placed against the right edge, one text height in from Right.
                    case MIRALIOItemRotations.Rotate270:
                        rf = new Rectangle(this.Right - size.Height, Point.Y, size.Height, m_image.Height);
                        p = new Point(Right - size.Height, Point.Y + (ItemSize.Height - size.Width) / 2);
                        break;

                    // Without rotation the text is centered on a strip along the bottom edge.
                    default:
                        rf = new Rectangle(Point.X, this.Bottom - size.Height, ItemSize.Width, size.Height);
                        p = new Point(Left + (ItemSize.Width - size.Width) / 2, Bottom - size.Height);
                        break;
                }
                // The white fill covers the bars under the text so it stays readable.
                graphics.FillRectangle(Brushes.White, rf);
                graphics.DrawString(label,
                    m_font, Brushes.Black, p.X, p.Y, ItemUtils.ToLMTextRotation(Rotation));
            }
        }

        /// <summary>
        /// Disposes the owned font after the base has released its own resources.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            m_font = SafeDispose(m_font);
        }
    }
}
