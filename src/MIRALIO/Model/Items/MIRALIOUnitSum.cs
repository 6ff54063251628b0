/*
 * A text item whose label and value are fixed at construction and which always fits its frame to
 * the text. Its Precision defaults to Ustawienia.MiejscaIlosci.
 */
using magazyn;
using magazyn.MIRALIO.Model.Attributes;
using System.ComponentModel;

namespace magazyn.MIRALIO.Model.Items
{
    public class MIRALIOUnitSum : MIRALIOTextItem
    {
        /// <summary>
        /// Redeclared only to hide rotation from the property grid; both accessors pass straight
        /// through to the base.
        /// </summary>
        [Browsable(false)]
        public MIRALIOItemRotations Rotation
        {
            get { return base.Rotation; }
            set { base.Rotation = value; }
        }

        [LocalizedDisplayName("Dokładność")]
        public int Precision { get; set; } = Ustawienia.MiejscaIlosci;
        public MIRALIOUnitSum()
        {
            Value = Label= "Podsumowanie jednostek";
            // Fitting on also disables all resize edges.
            FitToText = true;
        }
        public override object Clone()
        {
            MIRALIOUnitSum t = new MIRALIOUnitSum();
            base.CopyTo(t);
            t.Precision = Precision;
            return t;
        }

        public override bool Equals(object obj)
        {
            // Equality here checks only the type and Precision.
            if (!(obj is MIRALIOUnitSum))
                return false;
            if (((MIRALIOUnitSum)obj).Precision != Precision )
                return false;
            return true;
        }

    }
}
