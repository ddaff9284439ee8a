/*
 * Checks the static helpers on Util through NUnit fixtures, each deriving from AssertionHelper so
 * assertions read as Expect(actual, constraint). The fixtures cover list formatting of one- and
 * multi-dimensional arrays, console and application helpers, array equality, ordering of index
 * tuples, rank checks, iteration over index ranges and argument-count validation. Several fixtures
 * share CommonValues.strArray3D, which the iterator test expects to be a 2×2×2 string array whose
 * every element spells its own indices as "i,j,k". The iteration order these tests expect, first
 * index changing fastest, matches CompareIndicies treating the last index as the most significant.
 */
using System;
using NUnit.Framework;
using NUnit.Framework.Constraints;
using TalneTec.Utilities;

namespace TalneTec.Utilities.Test
{
    /// <summary>
    /// Pins down the ListElements placeholders: in the element format {0} is the value and {1} its
    /// position; for multidimensional arrays {1} becomes the joined index tuple, built with its own
    /// index delimiter and index format.
    /// </summary>
    [TestFixture]
    public class ListElementsTest : AssertionHelper
    {
        [Test]
        public void Default()
        {
            // With only the array, the expected output shows the default delimiter is a comma plus
            // space and each element appears as its plain value with no index.
            var output = Util.ListElements(intArray);
            Expect(output, EqualTo("1, 1, 2, 3, 5, 8, 13, 21, 34"));
        }

        [Test]
        public void ConsistentOverloads()
        {
            // The one-argument and two-argument overloads must match a call that passes both
            // Default settings explicitly, so changing either default without updating the
            // overloads breaks this test.
            var outputInline = Util.ListElements(intArray);
            var outputArguments = Util.ListElements(intArray, Util.ListElementsDelimiters.Default);
            var outputAll = Util.ListElements(intArray, Util.ListElementsDelimiters.Default, Util.ListElementsFormats.Default);

            Expect(outputInline, EqualTo(outputArguments));
            Expect(outputArguments, EqualTo(outputAll));
        }

        [Test]
        public void CustomSettings()
        {
            // Here {1} is the zero-based position and {0} the value, so the first element 1 at
            // position 0 gives "(0:1)"; the delimiter is copied verbatim between items and never
            // after the last.
            var output = Util.ListElements(intArray, "_/,_", "({1}:{0})");

            Expect(output, EqualTo("(0:1)_/,_(1:1)_/,_(2:2)_/,_(3:3)_/,_(4:5)_/,_(5:8)_/,_(6:13)_/,_(7:21)_/,_(8:34)"));
        }

        [Test]
        public void StringArrayBasic()
        {
            // With a single space delimiter and a value-only format the words rejoin into the
            // original sentence, showing no trailing delimiter is added.
            var output = Util.ListElements(strArray, " ", "{0}");

            Expect(output, EqualTo("That's a lot of nuts!"));
        }

        [Test]
        public void StringArrayFancy()
        {
            var output = Util.ListElements(strArray, "_", "{0}({1})");

            Expect(output, EqualTo("That's(0)_a(1)_lot(2)_of(3)_nuts!(4)"));
        }

        [Test]
        public void ZeroLengthArray()
        {
            // An empty array yields an empty string rather than a lone delimiter or formatted
            // item.
            var output = Util.ListElements(new int[0], "_", "{0}({1})");
            Expect(output, EqualTo(""));
        }

        [Test]
        public void MultidimentionalArray()
        {
            // The fourth argument is an index delimiter: each element's index tuple is joined with
            // "," and placed in {1}, while {0} is the element, which here spells that same text.
            // Rows follow the iterator order, first index fastest, joined by a newline. A clone is
            // passed so nothing ListElements does to its argument can reach the shared array.
            var output = Util.ListElements((Array)CommonValues.strArray3D.Clone(), Environment.NewLine, "{0}:{1}", ",");

            Expect(
                   output,
                   EqualTo("0,0,0:0,0,0" + Environment.NewLine +
                           "1,0,0:1,0,0" + Environment.NewLine +
                           "0,1,0:0,1,0" + Environment.NewLine +
                           "1,1,0:1,1,0" + Environment.NewLine +
                           "0,0,1:0,0,1" + Environment.NewLine +
                           "1,0,1:1,0,1" + Environment.NewLine +
                           "0,1,1:0,1,1" + Environment.NewLine +
                           "1,1,1:1,1,1"));
        }

        [Test]
        public void Test_IndexDelimiter_And_IndexFormat()
        {
            // The fifth argument formats each single index: {0} is the index value and {1} the
            // dimension number, so index 1 in dimension 0 becomes "(0)1"; these pieces are joined
            // with "_" to fill {1} of the element format.
            var output = Util.ListElements((Array)CommonValues.strArray3D.Clone(), Environment.NewLine, "{0}:{1}", "_", "({1}){0}");

            Expect(
                   output,
                   EqualTo("0,0,0:(0)0_(1)0_(2)0" + Environment.NewLine +
                           "1,0,0:(0)1_(1)0_(2)0" + Environment.NewLine +
                           "0,1,0:(0)0_(1)1_(2)0" + Environment.NewLine +
                           "1,1,0:(0)1_(1)1_(2)0" + Environment.NewLine +
                           "0,0,1:(0)0_(1)0_(2)1" + Environment.NewLine +
                           "1,0,1:(0)1_(1)0_(2)1" + Environment.NewLine +
                           "0,1,1:(0)0_(1)1_(2)1" + Environment.NewLine +
                           "1,1,1:(0)1_(1)1_(2)1"));
        }

        /// <summary>
        /// The repeated leading 1s make the position placeholder the only thing that tells the
        /// first two items apart in CustomSettings.
        /// </summary>
        private int[] intArray = new int[] { 1, 1, 2, 3, 5, 8, 13, 21, 34 };
        private string[] strArray = new string[] { "That's", "a", "lot", "of", "nuts!" };
    }

    [TestFixture]
    public class ApplicationTest : AssertionHelper
    {
        [Test]
        public void GetApplicationName_ReadsTitle()
        {
            Expect(Util.GetApplicationName(), EqualTo("TalneTec Utilities"));
        }

        [Test]
        public void ConsolePause_ReadsOneLine()
        {
            // Two lines of input let the test prove ConsolePause consumes exactly one line, since
            // the remaining "second" must still be readable afterwards.
            var input = new System.IO.StringReader("first" + Environment.NewLine + "second");
            var output = new System.IO.StringWriter();
            var oldIn = Console.In;
            var oldOut = Console.Out;
            Console.SetIn(input);
            Console.SetOut(output);
            // Restoring the original reader and writer in finally keeps later tests from reading
            // and writing the string buffers even if ConsolePause throws.
            try
            {
                Util.ConsolePause();
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            // The prompt is preceded by a blank line and ended with a newline, and nothing else is
            // written, so the consumed line is not echoed.
            Expect(output.ToString(), EqualTo(Environment.NewLine + "Press Enter to end..." + Environment.NewLine));
            Expect(input.ReadToEnd(), EqualTo("second"));
        }
    }

    /// <summary>
    /// ArrayEquals compares position by position: a length difference in either direction or
    /// reordered contents gives false, and two empty arrays are equal.
    /// </summary>
    [TestFixture]
    public class ArrayEqualsTest : AssertionHelper
    {
        [Test]
        public void IntEqual()
        {
            Expect(Util.ArrayEquals(new int[] { 1, 2, 3 }, new int[] { 1, 2, 3 }), EqualTo(true));
        }

        [Test]
        public void IntDiffDataSameLength()
        {
            // The same elements in reverse order must not compare equal, so the comparison is
            // positional rather than set-based.
            Expect(Util.ArrayEquals(new int[] { 1, 2, 3 }, new int[] { 3, 2, 1 }), EqualTo(false));
        }

        [Test]
        public void IntSameDataFirstShort()
        {
            Expect(Util.ArrayEquals(new int[] { 1, 2 }, new int[] { 1, 2, 3 }), EqualTo(false));
        }

        [Test]
        public void IntSameDataSecondShort()
        {
            Expect(Util.ArrayEquals(new int[] { 1, 2, 3 }, new int[] { 1, 2 }), EqualTo(false));
        }

        [Test]
        public void IntZeroLength()
        {
            Expect(Util.ArrayEquals(new int[0], new int[0]), EqualTo(true));
        }

        [Test]
        public void StringEqual()
        {
            Expect(Util.ArrayEquals(new string[] { "1", "2", "3" }, new string[] { "1", "2", "3" }), EqualTo(true));
        }

        [Test]
        public void StringDiffDataSameLength()
        {
            Expect(Util.ArrayEquals(new string[] { "1", "2", "3" }, new string[] { "3", "2", "1" }), EqualTo(false));
        }

        [Test]
        public void StringZeroLength()
        {
            Expect(Util.ArrayEquals(new string[0], new string[0]), EqualTo(true));
        }
    }

    /// <summary>
    /// CompareIndicies returns a sign like IComparable: negative, zero or positive. Both tuples
    /// must have the same length, and the last index decides first, with earlier ones only breaking
    /// ties.
    /// </summary>
    [TestFixture]
    public class CompareIndiciesTest : AssertionHelper
    {
        [Test]
        public void Indicies1D()
        {
            DoTest(new int[] { 0 }, new int[] { 1 }, LessThan(0));

            DoTest(new int[] { 1 }, new int[] { 1 }, EqualTo(0));

            DoTest(new int[] { 1 }, new int[] { 0 }, GreaterThan(0));

            DoTest(new int[] { 0 }, new int[] { 10 }, LessThan(0));

            DoTest(new int[] { 10 }, new int[] { 10 }, EqualTo(0));

            DoTest(new int[] { 10 }, new int[] { 0 }, GreaterThan(0));
        }

        [Test]
        public void Indicies2D()
        {
            DoTest(new int[] { 0, 0 }, new int[] { 0, 0 }, EqualTo(0));

            DoTest(new int[] { 10, 0 }, new int[] { 10, 0 }, EqualTo(0));

            DoTest(new int[] { 0, 10 }, new int[] { 0, 10 }, EqualTo(0));

            DoTest(new int[] { 0, 0 }, new int[] { 10, 10 }, LessThan(0));

            DoTest(new int[] { 10, 10 }, new int[] { 0, 0 }, GreaterThan(0));

            // The last index is the most significant one
            DoTest(new int[] { 10, 0 }, new int[] { 0, 10 }, LessThan(0));

            // Reverse of the previous case: last index 10 beats 0 regardless of the first index.
            DoTest(new int[] { 0, 10 }, new int[] { 10, 0 }, GreaterThan(0));

            DoTest(new int[] { 11, 12 }, new int[] { 11, 12 }, EqualTo(0));

            DoTest(new int[] { 10, 10 }, new int[] { 10, 11 }, LessThan(0));

            // The last indices tie at 10, so the first index decides: 10 below 11 gives a negative
            // result.
            DoTest(new int[] { 10, 10 }, new int[] { 11, 10 }, LessThan(0));
        }

        [Test]
        public void Negative()
        {
            DoTest(new int[] { -10 }, new int[] { -10 }, EqualTo(0));

            DoTest(new int[] { -10 }, new int[] { 0 }, LessThan(0));

            // Last index 0 is above -10, so the result is positive even though the first index is
            // lower; negative values compare as ordinary integers.
            DoTest(new int[] { -10, 0 }, new int[] { 0, -10 }, GreaterThan(0));
        }

        [Test]
        public void ZeroRank()
        {
            // Rank == 0 == No indices
            DoTest(new int[] { }, new int[] { }, EqualTo(0));
        }

        /// <summary>
        /// Works on clones and afterwards checks them against the originals, so every case routed
        /// through this helper also fails if CompareIndicies writes into its arguments.
        /// </summary>
        private void DoTest(int[] indicies1, int[] indicies2, Constraint constraint)
        {
            var indices1clone = (int[])indicies1.Clone();
            var indices2clone = (int[])indicies2.Clone();
            var result = Util.CompareIndicies(indices1clone, indices2clone);
            Expect(result, constraint);
            Expect(indices1clone, EqualTo(indicies1));
            Expect(indices2clone, EqualTo(indicies2));
        }

        /// <summary>
        /// Tuples of different lengths are rejected with ArgumentException, including when one of
        /// them is empty, rather than compared on a common prefix.
        /// </summary>
        [Test]
        [ExpectedException("System.ArgumentException")]
        public void UnequalRankSmallFirst()
        {
            var indices1 = new int[] { 0 };
            var indices2 = new int[] { 1, 0 };
            Util.CompareIndicies(indices1, indices2);
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void UnequalRankLargeFirst()
        {
            var indices1 = new int[] { 1, 0 };
            var indices2 = new int[] { 0 };
            Util.CompareIndicies(indices1, indices2);
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void UnequalRankWithZeroRankFirst()
        {
            var indices1 = new int[] { };
            var indices2 = new int[] { 0 };
            Util.CompareIndicies(indices1, indices2);
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void UnequalRankWithZeroRankSecond()
        {
            var indices1 = new int[] { 0 };
            var indices2 = new int[] { };
            Util.CompareIndicies(indices1, indices2);
        }
    }

    /// <summary>
    /// EnsureIndiciesMatchRank compares only the count of indices with the array's rank, throwing
    /// ArgumentException on a mismatch; the index values themselves are not bounds-checked.
    /// </summary>
    [TestFixture]
    public class EnsureIndiciesMatchRankTest : AssertionHelper
    {
        [Test]
        public void MatchRank3()
        {
            int[] newIndices = new int[3];

            Util.EnsureIndiciesMatchRank(CommonValues.strArray3D, newIndices, "i");
        }

        [Test]
        public void MatchRank3OutOfBounds()
        {
            int[] indices = new int[] { 10, 10, 10 };

            // Indices of 10 lie outside the 2×2×2 array, yet no exception is expected because only
            // the rank is compared.
            Util.EnsureIndiciesMatchRank(CommonValues.strArray3D, indices, "i");
        }

        [Test]
        public void MatchEmptyRank1Array()
        {
            int[] newIndices = new int[1];

            // An empty one-dimensional array still has rank 1, so one index passes even though no
            // element exists.
            Util.EnsureIndiciesMatchRank(new string[0], newIndices, "i");
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void IndiciesRankIsLower()
        {
            int[] newIndices = new int[2];

            Util.EnsureIndiciesMatchRank(CommonValues.strArray3D, newIndices, "i");
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void IndiciesRankIsZero()
        {
            int[] newIndices = new int[0];

            Util.EnsureIndiciesMatchRank(CommonValues.strArray3D, newIndices, "i");
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void IndiciesRankIsHigher()
        {
            int[] newIndices = new int[4];

            Util.EnsureIndiciesMatchRank(CommonValues.strArray3D, newIndices, "i");
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void UnequalRankAndOutOfBounds()
        {
            int[] indices = new int[] { 10, 10, 10, 10 };

            // A rank mismatch is reported as ArgumentException even when the indices are also out
            // of bounds, so the rank check is what fails here.
            Util.EnsureIndiciesMatchRank(CommonValues.strArray3D, indices, "i");
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void ExceptionMessage()
        {
            int[] newIndices = new int[1];

            // The catch checks the message text and rethrows, so ExpectedException still sees the
            // exception, and the test fails on that attribute if nothing is thrown. The message
            // names the expected rank before the actual one, and the third argument becomes the
            // parameter name on the line ArgumentException appends.
            try
            {
                Util.EnsureIndiciesMatchRank(CommonValues.strArray3D, newIndices, "_daIndiciesName_");
            }
            catch( ArgumentException ex )
            {
                Expect(ex.Message, EqualTo("Wrong number of indicies (in caller of EnsureIndiciesMatchRank). Expected 3, got 1" + Environment.NewLine + "Parameter name: _daIndiciesName_"));
                throw;
            }
        }
    }

    /// <summary>
    /// IndiciesIterator yields index arrays usable with Array.GetValue, visiting a box from start
    /// inclusive to end exclusive in every dimension, with the first index changing fastest.
    /// </summary>
    [TestFixture]
    public class IndiciesIteratorTest : AssertionHelper
    {
        [Test]
        public void FullArray()
        {
            int iter = 0;
            var exactOutcome = new string[]
                {
                    "0,0,0",
                    "1,0,0",
                    "0,1,0",
                    "1,1,0",
                    "0,0,1",
                    "1,0,1",
                    "0,1,1",
                    "1,1,1"
                };
            // With no bounds the whole array is walked; the iter counter both picks the expected
            // element and, after the loop, confirms no tuple was skipped or repeated.
            foreach (var indices in Util.IndiciesIterator(CommonValues.strArray3D))
            {
                Expect((string)CommonValues.strArray3D.GetValue(indices),
                    EqualTo(exactOutcome[iter]),
                    string.Format("Failure at index={0}", iter));
                iter++;
            }

            Expect(iter, EqualTo(exactOutcome.Length), "Total number of iterations");
        }

        [Test]
        public void PartialArray()
        {
            int iter = 0;
            var exactOutcome = new string[]
                {
                    "1,0,0",
                    "1,1,0"
                };

            // Start is inclusive and end exclusive per dimension: index 0 runs over [1,2), index 1
            // over [0,2) and index 2 over [0,1), so exactly (1,0,0) and (1,1,0) are visited.
            var start = new int[] { 1, 0, 0 };
            var end = new int[] { 2, 2, 1 };

            foreach (var indices in Util.IndiciesIterator(CommonValues.strArray3D, start, end))
            {
                Expect((string)CommonValues.strArray3D.GetValue(indices),
                    EqualTo(exactOutcome[iter]),
                    string.Format("Failure at index={0}", iter));
                iter++;
            }

            Expect(iter, EqualTo(exactOutcome.Length), "Total number of iterations");
        }

        [Test]
        // Start/end are equal so we should get nothing yielded in the foreach.
        public void IndiciesEqual()
        {
            // Equal start and end make every range empty, so the loop body, which throws, must
            // never run.
            var startAndEnd = new int[] { 1, 1, 0 };

            foreach (var indices in Util.IndiciesIterator(CommonValues.strArray3D, startAndEnd, startAndEnd))
            {
                throw new Exception(String.Format("Iterator yielded ({0}), but should not have yielded anything.", indices));
            }
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        // The end indices is backwards in one of the dimensions relative to the start indices.
        public void IndiciesBackwardsInOneDimension()
        {
            var start = new int[] { 1, 1, 0 };
            // End lies below start in dimension 1 (0 against 1), which must raise
            // ArgumentException; running the foreach covers a check made either at the call or at
            // the first step of enumeration. A yielded tuple would throw a plain Exception, which
            // does not satisfy the expected type.
            var endExc = new int[] { 1, 0, 1 };

            foreach (var indices in Util.IndiciesIterator(CommonValues.strArray3D, start, endExc))
            {
                throw new Exception(String.Format("Iterator yielded ({0}), but should not have yielded anything.", indices));
            }
        }
    }

    /// <summary>
    /// EnsureNumArguments takes the arguments, a label string, a required count, an optional
    /// maximum and then names. The argument count must lie between required and maximum, the number
    /// of names must equal the maximum, and the overload without a maximum treats the required
    /// count as exact.
    /// </summary>
    [TestFixture]
    public class EnsureNumArgumentsTest : AssertionHelper
    {
        [Test]
        [ExpectedException("System.ArgumentException")]
        public void NotEnough()
        {
            Util.EnsureNumArguments(new String[] { "1" }, "{anon}", 2, 2, "one", "two");
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void NotEnoughOverload()
        {
            Util.EnsureNumArguments(new String[] { "1" }, "{anon}", 2, "one", "two");
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void NotEnoughWithOptional()
        {
            // One argument against a minimum of 2 fails even though up to 4 are allowed.
            Util.EnsureNumArguments(new String[] { "1" }, "{anon}", 2, 4, "one", "two", "three", "four");
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void TooMany()
        {
            Util.EnsureNumArguments(new String[] { "1", "2", "3" }, "{anon}", 2, 2, "one", "two");
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void TooManyOverload()
        {
            Util.EnsureNumArguments(new String[] { "1", "2", "3" }, "{anon}", 2, "one", "two");
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void TooManyWithOptional()
        {
            // Five arguments exceed the maximum of 3 even though the required 2 are present.
            Util.EnsureNumArguments(new String[] { "1", "2", "3", "4", "5" }, "{anon}", 2, 3, "one", "two", "three");
        }

        [Test]
        public void SomeOptional()
        {
            Util.EnsureNumArguments(new String[] { "1" }, "{anon}", 0, 2, "one", "two");
        }

        [Test]
        public void SomeOptionalWithRequired()
        {
            // Four arguments sit between 3 required and 5 allowed, so this passes with five names.
            Util.EnsureNumArguments(new String[] { "1", "2", "3", "4" }, "{anon}", 3, 5, "one", "two", "three", "four", "five");
        }

        [Test]
        public void ExactOptional()
        {
            Util.EnsureNumArguments(new String[] { "1", "2", "3" }, "{anon}", 2, 3, "one", "two", "three");
        }

        [Test]
        public void ExactNoOptional()
        {
            Util.EnsureNumArguments(new String[] { "1", "2" }, "{anon}", 2, 2, "one", "two");
        }

        [Test]
        public void ExactNoOptionalOverload()
        {
            Util.EnsureNumArguments(new String[] { "1", "2" }, "{anon}", 2, "one", "two");
        }

        [Test]
        public void NoArgs()
        {
            Util.EnsureNumArguments(new String[] { }, "{anon}", 0, 0);
        }

        [Test]
        public void NoArgsOverload()
        {
            Util.EnsureNumArguments(new String[] { }, "{anon}", 0);
        }

        [Test]
        public void NoArgsWithOptional()
        {
            Util.EnsureNumArguments(new String[] { }, "{anon}", 0, 1, "one");
        }

        /// <summary>
        /// A null argument array counts as zero arguments, so it passes when nothing is required
        /// and fails, as the next test expects, when one is.
        /// </summary>
        [Test]
        public void NullArrayNoRequired()
        {
            // Should be OK since we don't NEED required parameters
            Util.EnsureNumArguments((object[])null, "{null}", 0);
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void NullArrayWithRequired()
        {
            // Should fail since we need at least 1 in required
            Util.EnsureNumArguments((object[])null, "{null}", 1);
        }

        [Test]
        public void ProvideOneNameOverload()
        {
            Util.EnsureNumArguments(new String[] { "1" }, "{anon}", 0, 1, "one");
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void NotEnoughNames()
        {
            // Two arguments fit the 1 to 2 range, so the exception comes from supplying one name
            // where the maximum of 2 calls for two.
            Util.EnsureNumArguments(new String[] { "1", "2" }, "{anon}", 1, 2, "one");
        }

        [Test]
        [ExpectedException("System.ArgumentException")]
        public void TooManyNames()
        {
            // Inverse of the previous case: one argument is valid, but two names exceed the
            // maximum of 1.
            Util.EnsureNumArguments(new String[] { "1" }, "{anon}", 1, 1, "one", "two");
        }
    }
}
