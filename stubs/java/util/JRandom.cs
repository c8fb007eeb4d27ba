// Stand-in for the Java runtime layer's java.util.Random and array helper (outside code), over
// System.Random and reflection.
using System;

namespace java.util
{
	public class JRandom
	{
		private Random random_ = new Random();

		// 0 to n-1.
		public int NextInt(int n)
		{
			return random_.Next(n);
		}

		// Any int, negative ones included, as Java's nextInt().
		public int NextInt()
		{
			return (int)(uint)random_.NextInt64(0x100000000L);
		}
	}

	public static class JTool
	{
		// new short[5][2] and the like: T is the jagged array type, dims the length of each level.
		public static T MakeArray<T>(int[] dims)
		{
			return (T)(object)Make(typeof(T), dims, 0);
		}

		private static Array Make(Type type, int[] dims, int level)
		{
			Type element = type.GetElementType();
			Array array = Array.CreateInstance(element, dims[level]);
			if (element.IsArray && level + 1 < dims.Length)
			{
				for (int i = 0; i < array.Length; i++)
				{
					array.SetValue(Make(element, dims, level + 1), i);
				}
			}
			return array;
		}
	}
}
