// Stand-in for the kairo framework's storage access (outside code): place 3 is the application's bundled
// data, the build output's assets/ folder.
using System;
using System.IO;

namespace kairo.unity.io
{
	public static class Storage
	{
		// Throws when the file is missing.
		public static byte[] Read(int place, bool flag, string fileName)
		{
			return File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "assets", fileName));
		}
	}
}
