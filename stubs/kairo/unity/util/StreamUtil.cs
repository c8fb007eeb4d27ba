// Stand-in for the kairo framework's stream helpers (outside code): a block of bytes, optionally led
// by its length as a big-endian int32 (-1 for null).
using System.IO;
using java.io;

namespace kairo.unity.util
{
	public static class StreamUtil
	{
		// With lengthPrefix, one block; without, the rest of the stream.
		public static byte[] Read(InputStream stream, bool lengthPrefix)
		{
			if (!lengthPrefix)
			{
				MemoryStream rest = new MemoryStream();
				int b;
				while ((b = stream.Read()) >= 0)
				{
					rest.WriteByte((byte)b);
				}
				return rest.ToArray();
			}
			int len = 0;
			for (int i = 0; i < 4; i++)
			{
				int b = stream.Read();
				if (b < 0)
				{
					throw new EndOfStreamException();
				}
				len = (len << 8) | b;
			}
			if (len < 0)
			{
				return null;
			}
			byte[] data = new byte[len];
			for (int off = 0; off < len; )
			{
				int n = stream.Read(data, off, len - off);
				if (n < 0)
				{
					throw new EndOfStreamException();
				}
				off += n;
			}
			return data;
		}

		public static void Write(OutputStream os, byte[] data, bool lengthPrefix)
		{
			if (lengthPrefix)
			{
				int len = data == null ? -1 : data.Length;
				os.Write(len >> 24);
				os.Write(len >> 16);
				os.Write(len >> 8);
				os.Write(len);
			}
			if (data != null)
			{
				os.Write(data, 0, data.Length);
			}
		}
	}
}
