// Stand-in for the Unity engine's Mathf outside the engine: only the member this library calls.
namespace UnityEngine
{
	/// <summary>
	///   Math helpers of the Unity engine.
	/// </summary>
	public static class Mathf
	{
		/// <summary>
		///   Clamps a value between a minimum and a maximum.
		/// </summary>
		/// <param name="value">The value to clamp.</param>
		/// <param name="min">The minimum.</param>
		/// <param name="max">The maximum.</param>
		/// <returns>The clamped value.</returns>
		public static int Clamp(int value, int min, int max)
		{
			if (value < min)
				return min;
			if (value > max)
				return max;

			return value;
		}
	}
}
