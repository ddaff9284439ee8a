using System;

namespace TalneTec.Utilities {
	public static class GetValueAtBuiltIn {
		/// <summary>
		/// Appends this element to the running text in extraRef, then returns the element
		/// unchanged.
		/// </summary>
		public static object TestExtraRef(int[] indicies, Array array, ref object extraRef, params object[] extras) {
			DoAtBuiltIn.ListElements(indicies, array, ref extraRef, extras);
			return array.GetValue(indicies);
		}

		public static object Nothing(int[] indicies, Array array, ref object extraRef, params object[] extras) {
			Util.EnsureNumArguments(extras, "extras", 0, new string[0]);
			return array.GetValue(indicies);
		}

		public static object Null(int[] indicies, Array array, ref object extraRef, params object[] extras) {
			Util.EnsureNumArguments(extras, "extras", 0, new string[0]);
			return null;
		}

		public static object Fill(int[] indicies, Array array, ref object extraRef, params object[] extras) {
			Util.EnsureNumArguments(extras, "extras", 1, "{convertible to array's type} fillObject");
			return extras[0];
		}

		public static object Copy(int[] indicies, Array array, ref object extraRef, params object[] extras) {
			Util.EnsureNumArguments(extras, "extras", 1, "Array{convertible to array's type} sourceArray");
			// The source array is read at the same indices, so it must have at least the target's
			// rank and lengths.
			return ((Array)extras[0]).GetValue(indicies);
		}

		public static object Reverse(int[] indicies, Array array, ref object extraRef, params object[] extras) {
			Util.EnsureNumArguments(extras, "extras", 0, 1, "bool[] shouldReverse");
			// A missing or empty extras array means every dimension is reversed. The values are read
			// from a copy kept in extraRef at the first call, since SetEach writes into array.
			if (!(extraRef is Array))
				extraRef = array.Clone();
			return DoCopyReverse(indicies, (Array)extraRef, extras == null || extras.Length < 1 ? null : (bool[])extras[0]);
		}

		public static object CopyReverse(int[] indicies, Array array, ref object extraRef, params object[] extras) {
			Util.EnsureNumArguments(extras, "extras", 1, 2, new string[]{"Array sourceArray", "bool[] shouldReverse" });
			Array sourceArray = (Array)extras[0];
			// With only the source array given, shouldReverse is null and all dimensions are
			// reversed.
			bool[] shouldReverse = extras.Length < 2 ? null : (bool[])extras[1];
			return DoCopyReverse(indicies, sourceArray, shouldReverse);
		}

		/// <summary>
		/// Maps each position to its mirror along the flagged dimensions; unflagged ones keep the
		/// input index. With length 5, index 1 maps to 5-1-1 = 3.
		/// </summary>
		private static object DoCopyReverse(int[] indicies, Array sourceArray, bool[] shouldReverse) {
			int[] reverseIndicies = new int[indicies.Length];
			for (int i = 0; i < reverseIndicies.Length; ++i)
				if (shouldReverse == null || shouldReverse[i])
					reverseIndicies[i] = sourceArray.GetLength(i) - 1 - indicies[i];
				else
					reverseIndicies[i] = indicies[i];
			return sourceArray.GetValue(reverseIndicies);
		}
	}

	public static class DoAtBuiltIn {
		public static void Nothing(int[] indicies, Array array, ref object extraRef, params object[] extras) {
			Util.EnsureNumArguments(extras, "extras", 0, new string[0]);
		}

		/// <summary>
		/// Builds the listing in extraRef one element at a time. The delimiter goes before every
		/// element except the all-zero position and the first of a listing that starts afresh.
		/// </summary>
		public static void ListElements(int[] indicies, Array array, ref object extraRef, params object[] extras) {
			Util.EnsureNumArguments(extras, "extras", 0, 2, new string[]{ "string delimiter", "string format" });
			string resultStr = "";
			// A fresh extraRef is a plain object, not a string, so the first element starts from
			// empty text.
			if (extraRef is string)
				resultStr = (string)extraRef;
			string delimiter = extras.Length > 0 ? (string)extras[0] : Util.ListElementsDelimiters.Default;
			string format = extras.Length > 1 ? (string)extras[1] : Util.ListElementsFormats.Default;
			if (extraRef is string && !Util.AllEqualTo(indicies, 0))
				resultStr += delimiter;
			// Same format arguments as Util.ListElements: {0} the value, {1} the indices joined
			// with the default delimiter.
			resultStr += string.Format(format, array.GetValue(indicies), Util.ListElements(indicies));
			extraRef = resultStr;
		}
	}
}
