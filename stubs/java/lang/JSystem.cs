// Stand-in for the Java runtime layer's java.lang helpers (outside code): System, String, Math,
// Long and Runtime, handed on to .NET.
using System;
using System.Globalization;
using System.Text;

namespace java.lang
{
	public static class JSystem
	{
		public static long CurrentTimeMillis()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		public static void Gc()
		{
			GC.Collect();
		}

		public static void Arraycopy(object src, int srcPos, object dst, int dstPos, int length)
		{
			Array.Copy((Array)src, srcPos, (Array)dst, dstPos, length);
		}
	}

	public static class JString
	{
		public static string ValueOf(int v)
		{
			return v.ToString(CultureInfo.InvariantCulture);
		}

		public static string ValueOf(long v)
		{
			return v.ToString(CultureInfo.InvariantCulture);
		}

		public static string ValueOf(string s)
		{
			return s ?? "null";
		}

		// new String(bytes): the data the game exchanges is UTF-8.
		public static string New(byte[] data)
		{
			return Encoding.UTF8.GetString(data);
		}
	}

	public static class JMath
	{
		public static long Abs(long v)
		{
			return Math.Abs(v);
		}
	}

	public static class JLong
	{
		public static long ParseLong(string s)
		{
			return long.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}
	}

	public class JRuntime
	{
		private static readonly JRuntime runtime_ = new JRuntime();

		public static JRuntime GetRuntime()
		{
			return runtime_;
		}

		public long FreeMemory()
		{
			return GC.GetGCMemoryInfo().TotalAvailableMemoryBytes - GC.GetTotalMemory(false);
		}
	}

	// Java string methods; Length and SubstringJ are also called as extension methods.
	public static class StringEx
	{
		public static int Length(this string s)
		{
			return s.Length;
		}

		public static char CharAt(this string s, int index)
		{
			return s[index];
		}

		public static string SubstringJ(this string s, int begin)
		{
			return s.Substring(begin);
		}

		public static string SubstringJ(this string s, int begin, int end)
		{
			return s.Substring(begin, end - begin);
		}
	}
}
