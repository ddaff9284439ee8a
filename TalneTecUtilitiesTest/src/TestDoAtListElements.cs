/*
 * Prints six numbered sections that pass one fixed 3x8 int array through Loop.DoEach and
 * Loop.SetEach with built-in callbacks. The sections differ in whether the result is printed
 * directly, cast to string, started from a value passed by ref, or built with the Detail
 * delimiters and formats. The last section calls SetEach and then lists the array again.
 */
using TalneTec.Utilities;

namespace TalneTec.Utilities.Test
{
    internal class TestDoAtListElements
    {
        // == Methods
        public static void Run()
        {
            int[,] a4 = new int[,] 
            { 
                { 1, 1, 2, 3, 5, 8, 13, 21 },
                { 101, 101, 102, 103, 105, 108, 113, 121 },
                { 71, 72, 73, 74, 75, 76, 77, 78 }
            };

            System.Console.WriteLine("------------");
            System.Console.WriteLine("0:");
            System.Console.WriteLine("------------");
            // Section 0 discards DoEach's return value, so only the callback's own side effects
            // reach the console.
            Loop.DoEach(a4, DoAtBuiltIn.Nothing);

            System.Console.WriteLine("------------");
            System.Console.WriteLine("1:");
            System.Console.WriteLine("------------");
            System.Console.WriteLine("{0}", Loop.DoEach(a4, DoAtBuiltIn.ListElements));

            System.Console.WriteLine("------------");
            System.Console.WriteLine("2:");
            System.Console.WriteLine("------------");
            // The cast throws InvalidCastException if DoEach returns anything other than a string
            // or null.
            string result = (string)Loop.DoEach(a4, DoAtBuiltIn.ListElements);
            System.Console.WriteLine("{0}", result);

            System.Console.WriteLine("------------");
            System.Console.WriteLine("3:");
            System.Console.WriteLine("------------");
            result = "test: ";
            // The starting text is passed by reference as an object, but the printed value is
            // DoEach's return value, not whatever resultRef holds afterwards.
            object resultRef = result;
            result = (string)Loop.DoEach(a4, DoAtBuiltIn.ListElements, ref resultRef);
            System.Console.WriteLine("{0}", result);

            System.Console.WriteLine("------------");
            System.Console.WriteLine("4:");
            System.Console.WriteLine("------------");
            result = "";
            object detailResultRef = result;
            result = (string)Loop.DoEach(a4, DoAtBuiltIn.ListElements, ref detailResultRef, Util.ListElementsDelimiters.Detail, Util.ListElementsFormats.Detail);
            System.Console.WriteLine("{0}", result);

            System.Console.WriteLine("------------");
            System.Console.WriteLine("5:");
            System.Console.WriteLine("------------");
            System.Console.WriteLine("{0}", Loop.SetEach(a4, GetValueAtBuiltIn.TestExtraRef));
            // Listing a4 again after SetEach shows whether SetEach changed the array in place.
            System.Console.WriteLine("{0}", Loop.DoEach(a4, DoAtBuiltIn.ListElements));
        }
    }
}
