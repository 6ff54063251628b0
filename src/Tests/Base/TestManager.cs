/*
 * Runs test cases by reflection. Each run is wrapped in SetUp and TearDown, and the outcome is
 * printed to the console as SUCCESS or FAILURE before any failure is rethrown.
 */
using System;
using System.Reflection;

namespace magazyn.Tests.Base
{
    public class TestManager
    {
        public static void Run(TestCase testCase)
        {
            System.Console.Write("Running test [" + testCase.GetType() + "]...");
            // GetMethods returns public instance and static methods, inherited ones included, in
            // no guaranteed order. Each one whose name starts with "test", ignoring case, is
            // invoked with no arguments after a single shared SetUp.
            MethodInfo[] methods = testCase.GetType().GetMethods();
            try
            {
                testCase.SetUp();
                bool runSomething = false;
                foreach (MethodInfo mi in methods)
                {
                    if (mi.Name.StartsWith("test", true, null))
                    {
                        runSomething = true;
                        // An exception thrown inside a test arrives wrapped in
                        // TargetInvocationException, and the first one stops the remaining
                        // methods.
                        mi.Invoke(testCase, null);
                    }
                }
                if (!runSomething)
                {
                    throw new Exception("Brak metod tesowych w teście " + testCase.GetType());
                }
                System.Console.WriteLine(" ++ SUCCESS [" + testCase.GetType() + "]");
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(" ++ FAILURE [" + testCase.GetType() + "]. Exception occured: " + ex);
                throw;
            }
            finally
            {
                testCase.TearDown();
            }
        }
        
        public static void Run(TestCase testCase, string method)
        {
            System.Console.Write("Running test [" + testCase.GetType() + "]...");
            // The lookup is by exact public method name and happens before the try, so a missing
            // method throws without SetUp or TearDown being run.
            MethodInfo mi = testCase.GetType().GetMethod(method);
            if(mi == null)
            {
                throw new Exception("Brak metody o nazwie: " + method);
            }
            try
            {    
                testCase.SetUp();
                mi.Invoke(testCase, null);
                System.Console.WriteLine(" ++ SUCCESS [" + testCase.GetType() + "]");
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(" ++ FAILURE [" + testCase.GetType() + "]. Exception occured: " + ex);
                throw;
            }
            finally
            {
                testCase.TearDown();
            }
        }
    }
}
