/*
 * Runs the two static demo routines, then the ListElementsTest multidimensional-array check, and
 * pauses the console so the output stays visible.
 */
using TalneTec.Utilities;

namespace TalneTec.Utilities.Test
{
    internal class Test
    {
        // == Methods
        static void Main(string[] args)
        {
            TestMultidimentionalArray.Run();
            TestDoAtListElements.Run();

            ListElementsTest list_elements_test = new ListElementsTest();
            list_elements_test.MultidimentionalArray();

            Util.ConsolePause();
        }
    }
}
