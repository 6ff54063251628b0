/*
 * Static helpers that set an LMException's CloseAppIfNotServed flag and then throw it, plus a
 * flattener for SQL Server error lists.
 */
using System;

namespace magazyn.Logika.Exceptions
{
  public class ExceptionHelper
  {

    /// <summary>
    /// Clears the flag, then throws, so this method never returns normally.
    /// </summary>
    public static void ThrowSoft(LMException ex)
    {
      ex.CloseAppIfNotServed = false;
      throw ex;
    }

    /// <summary>
    /// Same as ThrowSoft, except that it sets the flag to true before throwing.
    /// </summary>
    public static void ThrowHard(LMException ex)
    {
      ex.CloseAppIfNotServed = true;
      throw ex;
    }

    public static void ThrowLMExceptionSoft(string msg)
    {
      ThrowSoft(new LMException(msg));
    }


    /// <summary>
    /// Utility func for sql exceptions
    /// </summary>
    /// <param name="ex"></param>
    /// <returns></returns>
    static internal string ExtractAllMessages(System.Data.SqlClient.SqlException ex)
    {
      // When there are no per-error entries, it falls back to the exception's own message.
      if (ex.Errors == null || ex.Errors.Count == 0)
      {
        return ex.Message;
      }

      string sqlMsg = "";
      
      // Each message is followed by a newline, so two errors "A" and "B" give "A\nB\n", which ends
      // with a trailing newline.
      foreach (System.Data.SqlClient.SqlError error in ex.Errors)
      {
        sqlMsg += error.Message + Environment.NewLine;
      }

      return sqlMsg;
    }

  }//end of class
}
