using System;

namespace TalneTec.Utilities
{
	/// <summary>
	/// This delegate is used with the Util.ForEach method to do actions on each element it.
	/// </summary>
	/// <param name="indicies">The indicies into the array of the current element</param>
	/// <param name="array">The array being operated on</param>
	/// <param name="extraRef">The extra parameter that can be passed into ForEach method </param>
	/// <param name="extras">Must be passed this way.  For some reason these must be at the end</param>
	/// <see cref="TalneTec.Utilities.Util.ForEach(Array, DoAt, ref Object, Object[])"/>
	public delegate void DoAt(int[] indicies, Array array, ref Object extraRef, params Object[] extras);
	/// <summary>
	/// The function signature for the Util.Find(...) method.
	/// </summary>
	/// <param name="indicies">The location in the array.</param>
	/// <param name="array">The array being searched.</param>
	/// <param name="extraRef">The extra data being passed around.</param>
	/// <param name="extras">Must be passed this way.  For some reason these must be at the end.</param>
	public delegate Object GetValueAt(int[] indicies, Array array, ref Object extraRef, params Object[] extras);
	/// <summary>
	/// This is used with the Util.Iterate(...) methods to be called each time on iteration is finished.
	/// </summary>
	/// <param name="index">The iteration number.</param>
	public delegate void Iteration(int index);
}
