/*
 * NUnit checks for Loop.Repeat and Loop.Range: each value passed to the callback is recorded in a
 * list and compared with the expected sequence, and a zero step must throw.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;

namespace TalneTec.Utilities.Test {
	[TestFixture]
	public class LoopTest : AssertionHelper {
		[Test()]
		public void Repeat() {
			var visited = new List<int>();
			Loop.Repeat(4, 2, 3, visited.Add);
			Expect(visited, EqualTo(new[] { 2, 5, 8, 11 }));
		}

		[Test()]
		public void Range() {
			var visited = new List<int>();
			// With start greater than end, Range counts down in steps of -1, and the exclusive end
			// leaves 2 out.
			Loop.Range(5, 2, visited.Add);
			Expect(visited, EqualTo(new[] { 5, 4, 3 }));
			Expect(() => Loop.Range(0, 1, 0, visited.Add), Throws.TypeOf<ArgumentOutOfRangeException>());
		}
	}
}
