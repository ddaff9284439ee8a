/*
 * Tests Util.GetIndicies, which turns one flat position into an index for each dimension of an
 * array. The expected values show that the first dimension varies fastest: for lengths {5, 4},
 * position p gives {p % 5, p / 5}. Positions below zero or at or past the element count, including
 * any position on an empty array, must throw IndexOutOfRangeException.
 */
using System;
using NUnit.Framework;

namespace TalneTec.Utilities.Test
{
	[TestFixture]
	public class GetIndiciesTest : AssertionHelper
	{
		[Test, ExpectedException(typeof(IndexOutOfRangeException))]
		public void ArrayLengthZero()
		{
			int[] array = new int[0];
			
			Util.GetIndicies(array, 0);
		}
		
		[Test]
		public void Array1D()
		{
			int[] array = new int[4] {1, 2, 3, 4};
			
			Expect(Util.GetIndicies(array, 0), EqualTo(new int[1]));
			Expect(Util.GetIndicies(array, 3), EqualTo(new int[1] {3}));
		}
		
		[Test, ExpectedException(typeof(IndexOutOfRangeException))]
		public void Array1DIndexTooLow()
		{
			int[] array = new int[4] {1, 2, 3, 4};
			
			Util.GetIndicies(array, -1);
		}

		[Test, ExpectedException(typeof(IndexOutOfRangeException))]
		public void Array1DIndexTooHigh()
		{
			int[] array = new int[4] {1, 2, 3, 4};
			
			Util.GetIndicies(array, 4);
		}
		
		[Test]
		public void Array2D()
		{
			Expect(Util.GetIndicies(CommonValues.strArray2D, 0), EqualTo(new int[2]));
			Expect(Util.GetIndicies(CommonValues.strArray2D, 2), EqualTo(new int[2] {2, 0}));
			// With lengths {5, 4} (see GetLengthsTest), 5 = 0 + 1*5 gives {0, 1}, and 19 = 4 + 3*5
			// is the last element.
			Expect(Util.GetIndicies(CommonValues.strArray2D, 5), EqualTo(new int[2] {0, 1}));
			Expect(Util.GetIndicies(CommonValues.strArray2D, 13), EqualTo(new int[2] {3, 2}));
			Expect(Util.GetIndicies(CommonValues.strArray2D, 19), EqualTo(new int[2] {4, 3}));
		}
		
		[Test, ExpectedException(typeof(IndexOutOfRangeException))]
		public void Array2DIndexTooLow()
		{
			Util.GetIndicies(CommonValues.strArray2D, -1);
		}

		[Test, ExpectedException(typeof(IndexOutOfRangeException))]
		public void Array2DIndexTooHigh()
		{
			// There are 5 * 4 = 20 elements, so 20 is the first position past the end.
			Util.GetIndicies(CommonValues.strArray2D, 20);
		}
		
		[Test]
		public void Array3D()
		{
			Expect(Util.GetIndicies(CommonValues.strArray3D, 0), EqualTo(new int[3]));
			Expect(Util.GetIndicies(CommonValues.strArray3D, 2), EqualTo(new int[3] {0, 1, 0}));
			// With lengths {2, 2, 2}, each step in the third index covers 2*2 = 4 positions, so 4
			// gives {0, 0, 1} and 5 = 1 + 0*2 + 1*4 gives {1, 0, 1}.
			Expect(Util.GetIndicies(CommonValues.strArray3D, 4), EqualTo(new int[3] {0, 0, 1}));
			Expect(Util.GetIndicies(CommonValues.strArray3D, 5), EqualTo(new int[3] {1, 0, 1}));
			
			Expect(Util.GetIndicies(CommonValues.strArray3D, 7), EqualTo(new int[] {1, 1, 1}));
		}

		[Test, ExpectedException(typeof(IndexOutOfRangeException))]
		public void Array3DIndexTooHigh()
		{
			Util.GetIndicies(CommonValues.strArray3D, 8);
		}
	}
}
