// Small working replacement for the Mathfx interpolation helpers, written from this project's one call (Berp).
using System;

public static class Mathfx
{
	/// <summary>An ease that overshoots the end and settles on it: value 0 gives start, value 1 gives end.</summary>
	public static float Berp(float start, float end, float value)
	{
		value = value < 0f ? 0f : value > 1f ? 1f : value;
		float eased = 1f - (float)(Math.Cos(value * Math.PI * 2.5) * (1f - value) * (1f - value));
		return start + (end - start) * eased;
	}
}
