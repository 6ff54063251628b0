/*
 * Replaces every character of a string that also occurs in a given character set with one
 * replacement character.
 */
using System;
using System.Text;

namespace magazyn.DalnoZa.Utils {
  public class StringUtils {

    public static string Replace(string text, string toBeReplaced, char replacement) {
      if (toBeReplaced == null)
        throw new ArgumentNullException("toBeReplaced");
      // Null or empty text returns an empty string, never null, but only after the check on the
      // set.
      if (string.IsNullOrEmpty(text))
        return "";
      StringBuilder result = new StringBuilder();
      foreach (char ch in text) {
        // Each character is looked up on its own in the set, so Replace("a-b_c", "-_", ' ') gives
        // "a b c".
        if (toBeReplaced.IndexOf(ch) >= 0)
          result.Append(replacement);
        else
          result.Append(ch);
      }
      return result.ToString();
    }
  }
}
