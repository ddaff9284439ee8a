using System;
using NUnit.Framework;

namespace TalneTec.Utilities.Test {
	[TestFixture]
	public class LoopTest : AssertionHelper {
		/// <summary>
		/// Ignored, so Repeat and Range have no test coverage here.
		/// </summary>
		[Ignore("Not yet implemented")] [Test()]
		public void Repeat() {
		}

		[Ignore("Not yet implemented")] [Test()]
		public void Range() {
		}
	}
}
