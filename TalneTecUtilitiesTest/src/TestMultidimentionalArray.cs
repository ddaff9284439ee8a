/*
 * Prints the type, rank, per-dimension lengths, element count and elements of eight sample arrays:
 * empty, one-, two- and three-dimensional, string, jagged and 0x0. Describe takes each array as a
 * System.Array, gets index tuples from Util.IndiciesIterator and formats them with
 * Util.ListElements.
 */
using TalneTec.Utilities;

namespace TalneTec.Utilities.Test
{
    internal class TestMultidimentionalArray
    {
        // == Methods
        public static void Run()
        {
            System.Console.WriteLine("Test Multidimentional Array");
            System.Console.WriteLine();

            int[] a0 = new int[0];
            int[] a1 = new int[] { 7, 8, 9 };
            int[] a2 = new int[7];
            int[,] a3 = new int[3, 4];
            int[,,] a4 = new int[4, 3, 2];
            string[,] a5 = new string[,] { { "1x", "1y", "1z" }, { "2x", "2y", "2z" } };
            // a6 is jagged, so it has rank 1 and length 5, and its five int[] elements stay null,
            // which prints as empty text.
            int[][] a6 = new int[5][];
            int[,] a7 = new int[0, 0];

            Describe(a0, "a0");
            Describe(a1, "a1");
            Describe(a2, "a2");
            Describe(a3, "a3");
            Describe(a4, "a4");
            Describe(a5, "a5");
            Describe(a6, "a6");
            Describe(a7, "a7");
        }
        private static void Describe(System.Array a, string name)
        {
            // Any exception, including a failed cast of an iterator item to int[], is caught and
            // printed, so the later Describe calls still run.
            try 
            {
                System.Console.WriteLine("---------------");
                System.Console.WriteLine("Array {0}:", name);
                System.Console.WriteLine("---------------");
                System.Console.WriteLine();
                System.Console.WriteLine("{0}.GetType(): {1}", name, a.GetType());
                System.Console.WriteLine("{0}.Rank: {1}", name, a.Rank);
                System.Console.WriteLine();
                // numElements is the product of all dimension lengths. For example, a4 gives 4*3*2
                // = 24 and a7 gives 0*0 = 0. It is only printed and does not control the element
                // loop.
                int numElements = 1;
                for (int i = 0; i < a.Rank; i++)
                {
                    System.Console.WriteLine("{0}.Length({1}): {2}", name, i, a.GetLength(i));
                    numElements = numElements * a.GetLength(i);
                }
                System.Console.WriteLine();
                System.Console.WriteLine("numElements: {0}", numElements);

                foreach (int[] indicies in Util.IndiciesIterator(a))
                {
                    System.Console.WriteLine("{0}[{1}]: {2}", name, Util.ListElements(indicies), a.GetValue(indicies));
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine();
                System.Console.WriteLine("EXCEPTION:");
                System.Console.WriteLine(e);
            }
            System.Console.WriteLine();
        }
    }
}
