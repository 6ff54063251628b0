/*
 * Parameterless exception that carries no message or data of its own.
 */
using System;

namespace magazyn.Logika.Exceptions
{
  public class UserCanceledException : Exception
  {
    public UserCanceledException() {}
  }//end of UserCanceledException
}
