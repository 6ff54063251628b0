/*
 * Search algorithm choices All, OnlyLike, Fast and FullTextOnly, 0 to 3.
 */
namespace magazyn.HintTextBoxNS.Model.DAO
{
    public enum LORMENEXSearchAlgorithms { All, OnlyLike, Fast, FullTextOnly }
}
