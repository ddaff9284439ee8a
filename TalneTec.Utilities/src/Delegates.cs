using System;

namespace TalneTec.Utilities
{
	/// <summary>
	/// This delegate is used with the Loop.DoEach method to do actions on each element it.
	/// </summary>
	/// <param name="indicies">The indicies into the array of the current element</param>
	/// <param name="array">The array being operated on</param>
	/// <param name="extraRef">The extra parameter that can be passed into DoEach method </param>
	/// <param name="extras">Must be passed this way.  For some reason these must be at the end</param>
	/// <see cref="TalneTec.Utilities.Loop.DoEach(Array, DoAt, ref Object, Object[])"/>
	public delegate void DoAt(int[] indicies, Array array, ref Object extraRef, params Object[] extras);
	/// <summary>
	/// The function signature for the Loop.SetEach(...) method.
	/// </summary>
	/// <param name="indicies">The location in the array.</param>
	/// <param name="array">The array whose elements are being set.</param>
	/// <param name="extraRef">The extra data being passed around.</param>
	/// <param name="extras">Must be passed this way.  For some reason these must be at the end.</param>
	public delegate Object GetValueAt(int[] indicies, Array array, ref Object extraRef, params Object[] extras);
	/// <summary>
	/// This is used with the Loop.Repeat(...) and Loop.Range(...) methods to be called each time on iteration is finished.
	/// </summary>
	/// <param name="index">The iteration number.</param>
	public delegate void Iteration(int index);
}
