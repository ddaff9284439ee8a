/*
 * NUnit fixture that runs Loop.DoEach and Loop.SetEach with the built-in callbacks over a 5×4
 * string grid. Init rebuilds the grid before every test, so a test that writes into it cannot
 * affect the next one. Listings from DoEach are checked against Util.ListElements on a copy, and
 * SetEach results against literal arrays. One test checks that Fill rejects a call with no extras.
 */
using NUnit.Framework;

namespace TalneTec.Utilities.Test {
	[TestFixture]
	public class EachTest : AssertionHelper {
		/// <summary>
		/// Must match the literal in Init; EnsureTestDataIntegrety checks the two against each
		/// other.
		/// </summary>
		public readonly int[] strArray2DSize = new int[] { 5, 4 };
		public string[,] strArray2D;

		[SetUp] public void Init() {
			strArray2D = new string[,] {
				{ "0,0", "0,1", "0,2", "0,3" },
				{ "1,0", "1,1", "1,2", "1,3" },
				{ "2,0", "2,1", "2,2", "2,3" },
				{ "3,0", "3,1", "3,2", "3,3" },
				{ "4,0", "4,1", "4,2", "4,3" },
			};
		}

		/// <summary>
		/// Make sure the test data is exactly what it's supposed to be.
		/// </summary>
		[Test] public void EnsureTestDataIntegrety() {
			Expect(strArray2D.GetLength(0),  EqualTo(strArray2DSize[0]));
			Expect(strArray2D.GetLength(1),  EqualTo(strArray2DSize[1]));
			for (int i = 0; i < strArray2DSize[0]; ++i) {
				for (int j = 0; j < strArray2DSize[1]; ++j) {
					// Every cell should hold its own "row,column" text.
					Expect(strArray2D[i, j], EqualTo(string.Format("{0},{1}", i, j)));
				}
			}
		}

		/// <summary>
		/// Make sure that string[,].Clone() is properly making a deep copy (and doesn't require something like
		/// XML serialization).
		/// </summary>
		[Test] public void CloneWorksAsExpected() {
			string[,] newArray = (string[,])strArray2D.Clone();
			newArray[1,2] = "Blah";
			Expect(newArray[1,2], EqualTo("Blah"), "This test's integrety compromised.");
			// Replacing an element of the copy must leave the source untouched, because later
			// tests rely on Clone to keep a snapshot to compare against.
			Expect(strArray2D[1,2], EqualTo("1,2"), "string[,].Clone() is too shallow.");
		}
		
		[Test] public void DoAtBuiltIn_Nothing_SourceUnchanged() {
			string[,] orig = (string[,])strArray2D.Clone();
			Loop.DoEach(strArray2D, DoAtBuiltIn.Nothing);
			Expect(strArray2D, EqualTo(orig), "Data has been changed.");
		}
		
		[Test] public void DoAtBuiltIn_ListElements_Default() {
			string[,] orig = (string[,])strArray2D.Clone();
			string foreachListElements = (string)Loop.DoEach(strArray2D, DoAtBuiltIn.ListElements);
			// The reference listing is made from a clone, so it cannot depend on anything DoEach
			// did to the array.
			string listElements = Util.ListElements((string[,])strArray2D.Clone());
			Expect(strArray2D, EqualTo(orig), "Data has been changed.");
			Expect(foreachListElements, EqualTo(listElements), "Resulting list inconsistent with Util.ListElements()");
		}
		
		[Test] public void DoAtBuiltIn_ListElements_Simple() {
			string[,] orig = (string[,])strArray2D.Clone();
			// The extras are read in this order: delimiter first, then format.
			string foreachListElements = (string)Loop.DoEach(strArray2D, DoAtBuiltIn.ListElements,
				Util.ListElementsDelimiters.Simple, Util.ListElementsFormats.Simple);
			string listElements = Util.ListElements((string[,])strArray2D.Clone(), Util.ListElementsDelimiters.Simple, Util.ListElementsFormats.Simple);
			Expect(strArray2D, EqualTo(orig), "Data has been changed.");
			Expect(foreachListElements, EqualTo(listElements), "Resulting list inconsistent with Util.ListElements()");
		}
		
		[Test] public void DoAtBuiltIn_ListElements_Detail() {
			string[,] orig = (string[,])strArray2D.Clone();
			string foreachListElements = (string)Loop.DoEach(strArray2D, DoAtBuiltIn.ListElements,
				Util.ListElementsDelimiters.Detail, Util.ListElementsFormats.Detail);
			string listElements = Util.ListElements((string[,])strArray2D.Clone(), Util.ListElementsDelimiters.Detail, Util.ListElementsFormats.Detail);
			Expect(strArray2D, EqualTo(orig), "Data has been changed.");
			Expect(foreachListElements, EqualTo(listElements), "Resulting list inconsistent with Util.ListElements()");
		}

		[Test] public void GetValueAtBuiltIn_CopyReverse_KeepsUnflaggedDimensions() {
			int[,] source = new int[,] { { 1, 2, 3 }, { 4, 5, 6 } };
			int[,] target = new int[2, 3];
			// The flags {true, false} flip dimension 0 only, so target[0,1] reads source[1,1],
			// which is 5, and the columns stay in order.
			Loop.SetEach(target, GetValueAtBuiltIn.CopyReverse, source, new[] { true, false });
			Expect(target, EqualTo(new int[,] { { 4, 5, 6 }, { 1, 2, 3 } }));
		}

		[Test] public void GetValueAtBuiltIn_Reverse_InPlace() {
			int[] array = new int[] { 1, 2, 3, 4, 5 };
			// Reverse reads from a clone it keeps in extraRef. Reading the live array instead
			// would give index 3 the value already written at index 1, which is 4, not 2.
			Loop.SetEach(array, GetValueAtBuiltIn.Reverse);
			Expect(array, EqualTo(new int[] { 5, 4, 3, 2, 1 }));
		}

		[Test] public void DoAtBuiltIn_ListElements_PartOfArray() {
			char[,] grid = new char[,] { { 'a', 'b', 'c' }, { 'd', 'e', 'f' } };
			// Bounds {0,1} to the full lengths cover rows 0–1 and columns 1–2, with dimension 0
			// changing fastest: (0,1) b, (1,1) e, (0,2) c, (1,2) f. No delimiter comes before b
			// because extraRef does not start as a string.
			Expect(Loop.DoEach(grid, new[] { 0, 1 }, null, DoAtBuiltIn.ListElements), EqualTo("b, e, c, f"));
		}

		[Test] public void DoAtBuiltIn_ListElements_PrefixByRef() {
			object resultRef = "test: ";
			// The listing is appended to the string prefix. At position (0,0), ListElements adds
			// no delimiter, so the prefix is followed directly by the first element.
			Loop.DoEach(strArray2D, DoAtBuiltIn.ListElements, ref resultRef);
			Expect(resultRef, EqualTo("test: " + Util.ListElements(strArray2D)));
		}

		[Test] public void GetValueAtBuiltIn_Nothing_Copy_Fill_Null() {
			string[,] orig = (string[,])strArray2D.Clone();
			Loop.SetEach(strArray2D, GetValueAtBuiltIn.Nothing);
			Expect(strArray2D, EqualTo(orig), "Nothing changed the data.");
			string[,] target = new string[5, 4];
			Loop.SetEach(target, GetValueAtBuiltIn.Copy, strArray2D);
			Expect(target, EqualTo(orig));
			Loop.SetEach(target, GetValueAtBuiltIn.Fill, "x");
			// AllEqualTo compares every element with CompareTo.
			Expect(target.AllEqualTo("x"), EqualTo(true));
			Loop.SetEach(target, GetValueAtBuiltIn.Null);
			// After Null, every cell is null, the same as in a freshly allocated array.
			Expect(target, EqualTo(new string[5, 4]));
		}

		/// <summary>
		/// Fill needs exactly one extra; with none, EnsureNumArguments throws ArgumentException.
		/// </summary>
		[Test, ExpectedException("System.ArgumentException")]
		public void GetValueAtBuiltIn_Fill_WithoutExtras() {
			Loop.SetEach(strArray2D, GetValueAtBuiltIn.Fill);
		}
	}
}
