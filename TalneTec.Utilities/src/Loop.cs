/*
 * Loop walks every index tuple of an Array, or of a box inside it, with Util.IndiciesIterator, and
 * at each position either calls a DoAt callback or stores the value a GetValueAt callback returns.
 * Each DoEach and SetEach overload funnels into the generic Each, which pairs the callback with a
 * small adapter. The same extraRef is handed by reference to every call, so callbacks can build up
 * state in it, and its final value is the result. Repeat and Range are plain integer loops over an
 * Iteration delegate; Repeat turns a count into an end and hands off to Range.
 */
using System;

namespace TalneTec.Utilities {
	/// <summary>
	/// A set of functions for looping.
	/// </summary>
	public static class Loop {
		private const string StepIsZeroMessage = "Parameter 'step' was zero. If you want an infinite loop, use for() or while() instead.";

		public static object DoEach(this Array array, DoAt doAt, params object[] extras) {
			// A bare object is neither a string nor an Array, so the built-in callbacks, which
			// test extraRef with "is string" or "is Array", treat it as holding no state yet.
			object extraRef = new object();
			return DoEach(array, null, null, doAt, ref extraRef, extras);
		}

		public static object DoEach(this Array array, DoAt doAt, ref object extraRef, params object[] extras) {
			return DoEach(array, null, null, doAt, ref extraRef, extras);
		}

		public static object DoEach(this Array array, int[] startIndicies, int[] endIndicies, DoAt doAt, params object[] extras) {
			object extraRef = new object();
			return DoEach(array, startIndicies, endIndicies, doAt, ref extraRef, extras);
		}
		
		public static object DoEach(this Array array, int[] startIndicies, int[] endIndicies, DoAt doAt, ref object extraRef, params object[] extras) {
			return Each(array, startIndicies, endIndicies, doAt, eachInnerLoop_Do, ref extraRef, extras);
		}

		public static object SetEach(this Array array, GetValueAt getValueAt, params object[] extras) {
			object extraRef = new object();
			return SetEach(array, null, null, getValueAt, ref extraRef, extras);
		}

		public static object SetEach(this Array array, GetValueAt getValueAt, ref object extraRef, params object[] extras) {
			return SetEach(array, null, null, getValueAt, ref extraRef, extras);
		}

		public static object SetEach(this Array array, int[] startIndicies, int[] endIndicies, GetValueAt getValueAt, params object[] extras) {
			object extraRef = new object();
			return SetEach(array, startIndicies, endIndicies, getValueAt, ref extraRef, extras);
		}

		public static object SetEach(this Array array, int[] startIndicies, int[] endIndicies, GetValueAt getValueAt, ref object extraRef, params object[] extras) {
			return Each(array, startIndicies, endIndicies, getValueAt, eachInnerLoop_Set, ref extraRef, extras);
		}

		/// <summary>
		/// T is the callback type, which lets Each serve both the DoAt and the GetValueAt paths.
		/// </summary>
		private delegate void eachInnerLoop<T>(Array array, int[] indicies, T atDeleg, ref object extraRef, params object[] extras);

		private static void eachInnerLoop_Do(Array array, int[] indicies, DoAt doAt, ref object extraRef, params object[] extras) {
			doAt(indicies, array, ref extraRef, extras);
		}

		private static void eachInnerLoop_Set(Array array, int[] indicies, GetValueAt getValueAt, ref object extraRef, params object[] extras) {
			// The value is written back at the same position it was computed for.
			array.SetValue(getValueAt(indicies, array, ref extraRef, extras), indicies);
		}

		private static object Each<T>(Array array, int[] startIndicies, int[] endIndicies, T atDeleg, eachInnerLoop<T> innerLoop, ref object extraRef, params object[] extras) {
			// The iterator yields one int[] that it changes in place between steps, so a callback
			// that keeps indicies will see it change; null bounds cover the whole array.
			foreach (int[] indicies in array.IndiciesIterator(startIndicies, endIndicies)) {
				innerLoop(array, indicies, atDeleg, ref extraRef, extras);
			}
			return extraRef;
		}

		public static void Repeat(int count, Iteration iteration) {
			Repeat(count, 0, 1, iteration);
		}

		public static void Repeat(int count, int start, Iteration iteration) {
			Repeat(count, start, 1, iteration);
		}

		public static void Repeat(int count, int start, int step, Iteration iteration) {
			if (step == 0)
				throw new ArgumentOutOfRangeException("step", StepIsZeroMessage);
			// The end is exclusive. For example, count 4, start 2 and step 3 give end 14, so Range
			// visits 2, 5, 8 and 11.
			int end = start + step * count;
			Range(start, end, step, iteration);
		}

		public static void Range(int start, int end, Iteration iteration) {
			// When start equals end, neither branch runs and nothing is visited.
			if (start < end) Range(start, end,  1, iteration);
			if (start > end) Range(start, end, -1, iteration);
		}

		public static void Range(int start, int end, int step, Iteration iteration) {
			if (step == 0)
				throw new ArgumentOutOfRangeException("step", StepIsZeroMessage);
			// The sign of step chooses the test, and end is never visited in either direction.
			for (int i = start; (step > 0 && i < end) || (step < 0 && i > end); i += step)
				iteration(i);
		}
	}
}
