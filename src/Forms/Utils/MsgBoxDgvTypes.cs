/*
 * Same members and values as MsgBoxDgcTypes, but a separate type.
 */
namespace magazyn.Forms.Utils
{
    public enum MsgBoxDgvTypes { Info, Question, Warning }
}
