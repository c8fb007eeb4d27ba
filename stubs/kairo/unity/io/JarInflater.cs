// Stand-in for the kairo framework's archive reader (outside code): a zip archive in memory, read
// through System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace kairo.unity.io
{
	public class JarInflater
	{
		private ZipArchive zip_;

		// Throws when the data is not a zip archive.
		public JarInflater(byte[] data)
		{
			zip_ = new ZipArchive(new MemoryStream(data, false), ZipArchiveMode.Read);
		}

		// The bytes of the named entry, or null when the archive has none.
		public byte[] Read(string name)
		{
			ZipArchiveEntry entry = zip_.GetEntry(name);
			if (entry == null)
			{
				return null;
			}
			using (Stream s = entry.Open())
			{
				MemoryStream data = new MemoryStream();
				s.CopyTo(data);
				return data.ToArray();
			}
		}

		public void Close()
		{
			zip_.Dispose();
		}
	}
}
