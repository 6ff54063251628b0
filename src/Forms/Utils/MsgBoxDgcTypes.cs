/*
 * Info, Question and Warning kinds, numbered 0 to 2.
 */
namespace magazyn.Forms.Utils
{
    public enum MsgBoxDgcTypes { Info, Question, Warning }
}
