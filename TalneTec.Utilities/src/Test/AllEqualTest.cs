/*
 * Pins down how the AllEqual and AllEqualTo array extension methods behave on int and string
 * arrays of one and two dimensions. Each test builds a small array and checks the returned bool
 * with Expect, which the fixture can call unqualified because it derives from AssertionHelper.
 * Together the cases fix the edge rules: an empty array counts as all equal but not as all equal
 * to a given value, string comparison is exact, and every element of a multidimensional array is
 * compared.
 */
using NUnit.Framework;

namespace TalneTec.Utilities.Test
{
	[TestFixture]
	public class AllEqualTest : AssertionHelper
	{
		[Test]
		public void AllEqual_Empty()
		{
			var array = new int[0];

			// An empty array has no two differing elements, so AllEqual is expected to report
			// true.
			Expect(array.AllEqual(), EqualTo(true));
		}

		[Test]
		public void AllEqual_IntAllEqual()
		{
			var array = new int[] {1, 1, 1, 1};

			Expect(array.AllEqual(), EqualTo(true));
		}
		
		[Test]
		public void AllEqual_IntOneDiff()
		{
			var array = new int[] {1, 1, 3, 1};

			Expect(array.AllEqual(), EqualTo(false));
		}

		[Test]
		public void AllEqual_IntAllUnique()
		{
			var array = new int[] {1, 2, 3, 4};

			Expect(array.AllEqual(), EqualTo(false));
		}

		[Test]
		public void AllEqual_StrAllEqual()
		{
			var array = new string[] {"one", "one", "one", "one"};

			Expect(array.AllEqual(), EqualTo(true));
		}
		
		[Test]
		public void AllEqual_StrOneDiff()
		{
			// The only difference is the trailing space in the first string, so the comparison
			// must not trim.
			var array = new string[] {"one ", "one", "one", "one"};

			Expect(array.AllEqual(), EqualTo(false));
		}

		[Test]
		public void AllEqual_StrAllUnique()
		{
			var array = new string[] {"one", "two", "three", "four"};

			Expect(array.AllEqual(), EqualTo(false));
		}

		[Test]
		public void AllEqual_MultidimentionalAllEqual()
		{
			var array = new int[,] {{7, 7}, {7, 7}};

			Expect(array.AllEqual(), EqualTo(true));
		}
		
		[Test]
		public void AllEqual_MultidimentionalOneDiff()
		{
			var array = new int[,] {{7, 7}, {7, 1}};

			// Only the last element of the second row differs, so the check must reach every
			// element of a 2D array and not stop after the first row.
			Expect(array.AllEqual(), EqualTo(false));
		}

		[Test]
		public void AllEqualTo_Empty()
		{
			var array = new int[0];

			// Unlike AllEqual, the empty case is false here, because no element matches 5.
			Expect(array.AllEqualTo(5), EqualTo(false));
		}

		[Test]
		public void AllEqualTo_IntAllEqual()
		{
			var array = new int[] {1, 1, 1, 1};

			Expect(array.AllEqualTo(1), EqualTo(true));
		}

		[Test]
		public void AllEqualTo_IntAllDiff()
		{
			var array = new int[] {1, 2, 3, 4};

			Expect(array.AllEqualTo(5), EqualTo(false));
		}
				
		[Test]
		public void AllEqualTo_IntAllEqualExceptParam()
		{
			var array = new int[] {1, 1, 1, 1};

			// The elements agree with each other but not with the argument, so agreement among the
			// elements alone is not enough for true.
			Expect(array.AllEqualTo(5), EqualTo(false));
		}

		[Test]
		public void AllEqualTo_IntAllDiffExceptParam()
		{
			var array = new int[] {1, 2, 3, 4};

			Expect(array.AllEqualTo(1), EqualTo(false));
		}

		[Test]
		public void AllEqualTo_MultidimentionalAllEqual()
		{
			var array = new int[,] {{7, 7}, {7, 7}};

			Expect(array.AllEqualTo(7), EqualTo(true));
		}
		
		[Test]
		public void AllEqualTo_MultidimentionalAllEqualExceptParam()
		{
			var array = new int[,] {{7, 7}, {7, 7}};

			Expect(array.AllEqualTo(5), EqualTo(false));
		}
		
		[Test]
		public void AllEqualTo_MultidimentionalOneDiff()
		{
			var array = new int[,] {{7, 7}, {7, 5}};

			Expect(array.AllEqualTo(7), EqualTo(false));
		}

		[Test]
		public void AllEqualTo_StrAllEqual()
		{
			var array = new string[] {"one", "one", "one", "one"};

			Expect(array.AllEqualTo("one"), EqualTo(true));
		}

		[Test]
		public void AllEqualTo_StrAllDiff()
		{
			var array = new string[] {"one", "two", "three", "four"};

			Expect(array.AllEqualTo("five"), EqualTo(false));
		}
		
		[Test]
		public void AllEqualTo_StrAllEqualExceptParam()
		{
			var array = new string[] {"one", "one", "one", "one"};

			Expect(array.AllEqualTo("five"), EqualTo(false));
		}

		[Test]
		public void AllEqualTo_StrAllDiffExceptParam()
		{
			var array = new string[] {"one", "two", "three", "four"};

			Expect(array.AllEqualTo("one"), EqualTo(false));
		}
		
		[Test]
		public void AllEqualTo_StrDiffCase()
		{
			var array = new string[] {"one", "one", "one", "one"};

			// Comparison is case sensitive, so "One" does not match "one".
			Expect(array.AllEqualTo("One"), EqualTo(false));
		}

		[Test]
		public void AllEqual_StrDiffCase()
		{
			var array = new string[] {"One", "one", "one", "one"};

			Expect(array.AllEqual(), EqualTo(false));
		}
	}
}
