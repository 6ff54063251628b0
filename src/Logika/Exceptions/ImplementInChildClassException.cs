/*
 * Thrown by base-class members meant to be overridden; the optional method name is placed inside a
 * fixed English message.
 */
namespace magazyn.Logika.Exceptions
{
  public class ImplementInChildClassException : System.Exception   {
		public ImplementInChildClassException() : base("The method or operation should be implemented in child class.") { }
    public ImplementInChildClassException(string method) : base("The method or operation "+method+" should be implemented in child class.") { }
  }
}
