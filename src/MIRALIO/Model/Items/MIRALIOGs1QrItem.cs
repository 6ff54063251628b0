/*
 * Draws the same GS1 data as a QR code instead of CODE128. The type fixes CodingType to QR_CODE,
 * sets m_codingType so the base applies the QR length limit for IZ_91, and raises MaxDataLength to
 * 2000. The data string is built by the base method with its first character removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using magazyn.Commons.GraphicsAdapters;
using magazyn.Commons.Utils;
using magazyn.Logika.GS1;
using magazyn.Logika.Helpers;
using magazyn.MIRALIO.Model.Attributes;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.Model.Serializers;
using magazyn.MIRALIO.Utils;

namespace magazyn.MIRALIO.Model.Items
{
    /// <summary>
    /// Kod GS-1 QR dla magazynu.
    /// </summary>
    public class MIRALIOGs1QrItem : MIRALIOGs1Item
    {
        /// <summary>
        /// Always QR_CODE, and assignments are ignored.
        /// </summary>
        [Browsable(false)]
        public override BARCODETYPE CodingType
        {
            get
            {
                return BARCODETYPE.QR_CODE;
            }

            set
            {
            }
        }

        protected override int MaxDataLength { get; set; } = 2000;

        public MIRALIOGs1QrItem() : base()
        {
            // The base constructor set CODE128; this overrides m_codingType, which the base data
            // builder checks for IZ_91.
            m_codingType = BARCODETYPE.QR_CODE;
            GS1Format = true;
            m_barcode.IsGs1Barcode = true;
            InvalidateBarcode = true;
            m_font = new Font("Microsoft Sans Serif", 10);
        }

        public override object Clone()
        {
            // Built as a QR item first, so the inherited CopyTo keeps the QR type in the clone.
            MIRALIOGs1QrItem newItem = new MIRALIOGs1QrItem();
            this.CopyTo(newItem);
            return newItem;
        }

        internal override string GenerateGs1LabelDataString(DataCursor dataCursor)
        {
            // The base result always starts with one FNC1 character, and Substring(1) removes
            // exactly that character, keeping any FNC1 separators between fields.
            return base.GenerateGs1LabelDataString(dataCursor).Substring(1);
        }
    }
}
