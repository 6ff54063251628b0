/*
 * Plain exception outside the LMException family that carries only a caller-supplied message.
 */
using System;

namespace magazyn.Logika.Exceptions
{
  public class EmissionsException : Exception
  {
    public EmissionsException(String msg) : base(msg)
    { }
  }//end of exception
}
