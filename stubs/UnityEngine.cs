// Stand-in for UnityEngine (the Unity engine's scripting API), not Unity itself:
// only the members this project calls, written from their callers.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static int Min(params int[] values)
		{
			int result = values[0];
			foreach (int v in values)
				result = Math.Min(result, v);
			return result;
		}
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}
}
