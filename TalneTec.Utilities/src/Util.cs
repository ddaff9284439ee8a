/*
 * Util holds the Array helpers that Loop and the built-in callbacks use. GetIndicies turns a flat
 * position into per-dimension indices with dimension 0 changing fastest. IndiciesIterator walks a
 * box of positions in the same order, and ListElements and CompareIndicies follow that order too.
 * EnsureNumArguments checks the params extras given to callbacks and throws an ArgumentException
 * that lists the expected arguments. The only shared state is the cached application name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TalneTec.Utilities {
	public static class Util {
		/// <summary>
		/// Format strings receive the element text as {0} and its index text as {1}.
		/// </summary>
		public static class ListElementsDelimiters {
			public static readonly string Simple = ", ";
			public static readonly string Detail = "";
			public static readonly string Default = Simple;
		}

		public static class ListElementsFormats {
			public static readonly string Simple = "{0}";
			/// <summary>
			/// Detail ends every entry with a newline, so its delimiter is empty.
			/// </summary>
			public static readonly string Detail = "[{1}]: {0}" + Environment.NewLine;
			public static readonly string Default = Simple;
		}

        private static string applicationName = null;
        /// <summary>
        /// Cached after the first call. The title is read; the assembly name is used when no title
        /// exists.
        /// </summary>
        public static string GetApplicationName() {
            if (applicationName == null) {
                Assembly assembly = typeof(Util).Assembly;
                string assemblyName = assembly.GetName().Name;
                if (Attribute.IsDefined(assembly, typeof(AssemblyTitleAttribute))) {
					AssemblyTitleAttribute attr = (AssemblyTitleAttribute) Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
					if (attr != null)
	                    applicationName = attr.Title;
					else
						applicationName = assemblyName;
                } else {
                    applicationName = assemblyName;
                }
            }
            return applicationName;
        }

		public static string ListElements(this Array array) {
			return ListElements(array, null, null, null, null);
		}

		public static string ListElements(this Array array, string delimiter) {
			return ListElements(array, delimiter, null, null, null);
		}

		public static string ListElements(this Array array, string delimiter, string format) {
			return ListElements(array, delimiter, format, null, null);
		}

		public static string ListElements(this Array array, string delimiter, string format, string indexDelimiter) {
			return ListElements(array, delimiter, format, indexDelimiter, null);
		}

		public static string ListElements(this Array array, string delimiter, string format, string indexDelimiter, string indexFormat) {
			string resultStr = "";
			// default(string) is null, so only null picks the default; an empty string is used as
			// given.
			if (delimiter == default(string))   delimiter   = Util.ListElementsDelimiters.Default;
			if (format == default(string))      format      = Util.ListElementsFormats.Default;
			// Index defaults matter only for rank above 1, since rank 1 uses i.ToString() for the
			// index text.
			if (array.Rank > 1) {
				if (indexDelimiter == default(string)) indexDelimiter = Util.ListElementsDelimiters.Default;
				if (indexFormat    == default(string)) indexFormat    = Util.ListElementsFormats.Default;
			}

			// i is a flat position mapped through GetIndicies, so dimension 0 changes fastest: in
			// a 5×4 array, i = 1 is [1,0].
			for (int i = 0; i < array.Length; ++i) {
				if (i > 0)
					resultStr += delimiter;
				int[] indicies;
				string elementStr;
				string indexStr;
				if (array.Rank == 1) {
					elementStr = array.GetValue(i).ToString();
					indexStr = i.ToString();
				} else {
					indicies = array.GetIndicies(i);
					elementStr = array.GetValue(indicies).ToString();
					// The index tuple is listed as a rank-1 int array, so [2,3] with the defaults
					// becomes "2, 3".
					indexStr = Util.ListElements(indicies, indexDelimiter, indexFormat);
				}
				resultStr += string.Format(format, elementStr, indexStr);
			}
			return resultStr;
		}

		/// <summary>
		/// An empty array counts as all equal here, while AllEqualTo returns false for an empty
		/// array.
		/// </summary>
		public static bool AllEqual(this Array array) {
			if (array.Length == 0)
				return true;
			// GetIndicies(0) finds the first element for any rank.
			IComparable value = (IComparable)array.GetValue(array.GetIndicies(0));
			return AllEqualTo(array, value);
		}

		public static bool AllEqualTo(this Array array, IComparable value) {
			if (array.Length == 0)
				return false;
			foreach (IComparable element in array)
				if (element.CompareTo(value) != 0)
					return false;
			return true;
		}

		public static int[] GetLengths(this Array array) {
			int[] lengths = new int[array.Rank];
			for (int i = 0; i < array.Rank; ++i)
				lengths[i] = array.GetLength(i);
			return lengths;
		}

		/// <summary>
		/// A negative int converts to a very large ulong and is then rejected by the bound check.
		/// </summary>
		public static int[] GetIndicies(this Array array, int index) {
			return array.GetIndicies((ulong)index);
		}

		public static int[] GetIndicies(this Array array, ulong index) {
			int[] indicies = new int[array.Rank];
			// multiplier[i] is the product of the lengths of all dimensions below i; for a 5×4
			// array it is {1, 5}, which gives 20 positions.
			ulong[] multiplier = new ulong[array.Rank];
			if (array.Rank == 0)
				throw new IndexOutOfRangeException("The array's rank is zero, therefore there is no value for index that would be in-bounds.");

			multiplier[0] = 1;
			for (int i = 1; i < array.Rank; ++i)
				multiplier[i] = checked(multiplier[i - 1] * (ulong)array.GetLength(i - 1));

			// The checked products throw OverflowException instead of wrapping for extremely large
			// arrays.
			if (index >= checked(multiplier[array.Rank - 1] * (ulong)array.GetLength(array.Rank - 1)))
				throw new IndexOutOfRangeException();
			
			// Division starts at the highest dimension. Index 13 in a 5×4 array gives 13/5 = 2,
			// remainder 3, so [3,2], and 3 + 2×5 = 13.
			for (int i = array.Rank - 1; i >= 0; --i) {
				indicies[i] = checked((int)(index / multiplier[i]));
				index = checked(index - multiplier[i] * (ulong)indicies[i]);
			}
			return indicies;
		}

		public static void ConsolePause() {
		    Console.WriteLine();
		    Console.WriteLine("Press Enter to end...");
		    Console.ReadLine();
		}

		public static bool ArrayEquals<T>(T[] a1, T[] a2) where T : IComparable {
		    if (a1.Length != a2.Length)
		        return false;
		    for (int i = 0; i < a1.Length; ++i)
		        if (a1[i].CompareTo(a2[i]) != 0)
		            return false;
		    return true;
		}

		/// <summary>
		/// The last dimension is compared first and weighs most, which matches the iteration order:
		/// [3,0] versus [0,1] gives -1.
		/// </summary>
		public static int CompareIndicies(int[] i1, int[] i2) {
			if (i1.Length != i2.Length)
				throw new ArgumentException("Indicies not the same length", "i1, i2");
			for (int i = i1.Length - 1; i >= 0; --i) {
				if (i1[i] > i2[i])
					return 1;
				if (i1[i] < i2[i])
					return -1;
			}
			return 0;
		}

		/// <summary>
		/// The name put into the message is this method's own, which is why the text refers to its
		/// caller.
		/// </summary>
		public static void EnsureIndiciesMatchRank(this Array array, int[] indicies, string indiciesName) {
			if (indicies.Length != array.Rank)
				throw new ArgumentException(
					string.Format("Wrong number of indicies (in caller of {0}). Expected {1}, got {2}",
						MethodInfo.GetCurrentMethod().Name, array.Rank, indicies.Length),
					indiciesName);
		}

		public static IEnumerable<int[]> IndiciesIterator(this Array array) {
			return array.IndiciesIterator(null, null);
		}

		/// <summary>
		/// Start is inclusive and end exclusive. Null start means all zeros and null end means the
		/// full lengths. Because this is an iterator method, none of the checks below run until the
		/// first MoveNext.
		/// </summary>
		public static IEnumerable<int[]> IndiciesIterator(this Array array, int[] startIndicies, int[] endIndicies) {
			if (startIndicies == null)
				startIndicies = new int[array.Rank];
			if (endIndicies == null) {
				endIndicies = new int[array.Rank];
				for (int i = 0; i < array.Rank; ++i)
					endIndicies[i] = array.GetLength(i);
			}
			array.EnsureIndiciesMatchRank(startIndicies, "startIndicies");
			array.EnsureIndiciesMatchRank(endIndicies, "endIndicies");
			for (int i = 0; i < startIndicies.Length; ++i) {
				if (startIndicies[i] > endIndicies[i]) {
					string msg = "Starting indicies greater than ending indicies in at least one dimention. startIndicies[{0}] is {1}, endIndicies[{0}] is {2}";
					throw new ArgumentException(string.Format(msg, i, startIndicies[i], endIndicies[i]), "startIndicies, endIndicies");
				}
			}
			// If any dimension has start equal to end, the box is empty and nothing is yielded.
			bool anyRangeEmpty = false;
			for (int i = 0; i < startIndicies.Length; ++i) {
				if (startIndicies[i] == endIndicies[i]) {
					anyRangeEmpty = true;
					break;
				}
			}
			if (!anyRangeEmpty) {
				// Cloning keeps the caller's startIndicies unchanged. The clone is the one array
				// yielded at every step.
				int[] indicies = (int[])startIndicies.Clone();
				yield return indicies;
	
				while (true) {
					bool done = false;
					// The indices advance like an odometer: dimension 0 is bumped, and when it
					// reaches its end it resets to its start and carries into the next dimension.
					// Start {0,1} with end {2,3} yields [0,1], [1,1], [0,2], [1,2]. A carry out of
					// the last dimension ends the walk.
					for (int i = 0; ; i++) {
						indicies[i]++;
						if (indicies[i] != endIndicies[i])
							break;

						indicies[i] = startIndicies[i];
						if (i + 1 == indicies.Length) {
							done = true;
							break;
						}
					}
						
					if (done)
						break;
					yield return indicies;
				}
			}
		}

		public static void EnsureNumArguments(object[] argArray, string arrayName, uint expectedNum, string argName) {
			EnsureNumArguments(argArray, arrayName, expectedNum, expectedNum, new string[] { argName });
		}

		public static void EnsureNumArguments(object[] argArray, string arrayName, uint expectedNum, params string[] argNames) {
			EnsureNumArguments(argArray, arrayName, expectedNum, expectedNum, argNames);
		}

		public static void EnsureNumArguments(object[] argArray, string arrayName, uint minExpected, uint maxExpected, string argName) {
			EnsureNumArguments(argArray, arrayName, minExpected, maxExpected, new string[]{ argName });
		}

		/// <summary>
		/// argNames must have exactly maxExpected entries, so a callback that takes no extras
		/// passes 0 and an empty array.
		/// </summary>
		public static void EnsureNumArguments(object[] argArray, string arrayName, uint minExpected, uint maxExpected, params string[] argNames) {
			if (argArray == null) // if it wasn't declared with params, then it'll be null. Just treat it like it was an array with 0 items.
				argArray = new object[0];
			bool tooFewArgs = argArray.Length < minExpected;
			bool tooManyArgs = argArray.Length > maxExpected;
			bool anyArgError = tooFewArgs || tooManyArgs;
			// This checks the caller's own declaration, and it fails even when the argument count
			// is fine.
			bool wrongArgCountArgNames = argNames.Length != maxExpected;
			if (anyArgError || wrongArgCountArgNames) {
				string msg = "";
				if (anyArgError) {
					if (argArray.Length < minExpected)
						msg += "A required parameter is missing (from the caller of {0}). ";
					else
						msg += "Too many parameters were passed (to the caller of {0}). ";
					if (minExpected == maxExpected)
						msg += "Expected {1} parameter{3}, got {4}.";
					else
						msg += "Expected between {1} and {2} parameters, got {4}.";
					msg += Environment.NewLine + Environment.NewLine;
				}
				if (wrongArgCountArgNames) {
					if (anyArgError)
						msg += "Also: ";
					msg += "There was an error in the data passed to {0}. The paramater argNames[{5}] should be the same length as maxExpected ({2}), but isn't.";
					msg += Environment.NewLine + Environment.NewLine;
				}
				// Placeholders: {0} this method's name, {1} min, {2} max, {3} plural suffix, {4}
				// count received, {5} number of names.
				msg = string.Format(msg,
					MethodInfo.GetCurrentMethod().Name, minExpected, maxExpected, maxExpected == 1 ? "" : "s", argArray.Length, argNames == null ? 0 : argNames.Length);
				msg += "The parameters:" + Environment.NewLine;
				if (argNames == null || argNames.Length == 0)
					msg += "none";
				else {
					for (int i = 0; i < argNames.Length; ++i)
						msg += string.Format("{0}[{1}]: {2} ({3})" + Environment.NewLine, arrayName, i, argNames[i], i < minExpected ? "required" : "optional");
				}
				throw new ArgumentException(msg, arrayName);
			}
		}

		#region debugging functions
		private static void CoutLine<T>(this T[] array) {
			Cout(array);
			Console.WriteLine();
		}

		private static void Cout<T>(this T[] array) {
			// "{{{0}}}" prints the listing wrapped in a single pair of braces.
			Console.Write("{{{0}}}", ListElements(array));
		}

		private static void CoutLine<T>(this T var) {
			Console.WriteLine("{0}", var);
		}

		private static void Cout<T>(this T var) {
			Console.Write("{0}", var);
		}

		private static void CoutLine(this string formatStr, params object[] vars) {
			Console.WriteLine(formatStr, vars);
		}

		private static void Cout(this string formatStr, params object[] vars) {
			Console.Write(formatStr, vars);
		}
		#endregion
	}
}
