// Stand-in for the Java runtime layer's byte streams (outside code): InputStream over a byte array,
// OutputStream over a System.IO stream (a memory stream by default), DataOutputStream on top.
using System.IO;

namespace java.io
{
	public class InputStream
	{
		private Stream stream_;

		public InputStream(byte[] data)
		{
			stream_ = new MemoryStream(data, false);
		}

		// Next byte, or -1 at the end.
		public int Read()
		{
			return stream_.ReadByte();
		}

		// Up to len bytes; -1 at the end.
		public int Read(byte[] b, int off, int len)
		{
			if (len == 0)
			{
				return 0;
			}
			int n = stream_.Read(b, off, len);
			return n == 0 ? -1 : n;
		}

		public void Close()
		{
			stream_.Dispose();
		}
	}

	public class OutputStream
	{
		internal Stream stream_;

		public OutputStream()
			: this(new MemoryStream())
		{
		}

		public OutputStream(Stream stream)
		{
			stream_ = stream;
		}

		public void Write(int b)
		{
			stream_.WriteByte((byte)b);
		}

		public void Write(byte[] b, int off, int len)
		{
			stream_.Write(b, off, len);
		}

		// Throws when the bytes cannot be written out.
		public virtual void Flush()
		{
			stream_.Flush();
		}

		// What was written, when the stream is in memory.
		public byte[] ToByteArray()
		{
			return ((MemoryStream)stream_).ToArray();
		}

		public virtual void Close()
		{
			Flush();
			stream_.Dispose();
		}
	}

	public class DataOutputStream : OutputStream
	{
		private OutputStream out_;

		public DataOutputStream(OutputStream output)
			: base(output.stream_)
		{
			out_ = output;
		}

		public override void Flush()
		{
			out_.Flush();
		}

		public override void Close()
		{
			out_.Close();
		}
	}
}
