/*
 * Checks that Util.GetLengths returns one length per dimension, in dimension order, for string
 * arrays from CommonValues and for int arrays of one and five dimensions.
 */
using NUnit.Framework;

namespace TalneTec.Utilities.Test
{
	[TestFixture]
	public class GetLengthsTest : AssertionHelper
	{
		[Test]
		public void Str2D()
		{
			var lens = Util.GetLengths(CommonValues.strArray2D);
			var compare = new int[2] {5, 4};
			
			Expect(lens, EqualTo(compare));
		}
		
		[Test]
		public void Str3D()
		{
			Expect(Util.GetLengths(CommonValues.strArray3D), EqualTo(new int[3] {2, 2, 2}));
		}
		
		[Test]
		public void Int1D()
		{
			var array = new int[4] {1, 2, 3, 4};
			
			var lens = Util.GetLengths(array);
			var compare = new int[1] {4};
			
			Expect(lens, EqualTo(compare));
		}

		[Test]
		public void Int5D()
		{
			// The lengths are uneven and some repeat, so a swap in dimension order would show.
			var array = new int[6, 5, 5, 3, 6];
			
			Expect(Util.GetLengths(array), EqualTo(new int[5] {6, 5, 5, 3, 6}));
		}
	}
}
