/*
 * Languages for amount-to-text output, with PL first at 0.
 */
using magazyn.Logika.DAO;

namespace magazyn.Logika.AmountToText
{
    public enum AmountToTextLanguages { PL, LT, EN, LV, DE }
}
