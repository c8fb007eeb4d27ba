using System.IO;

namespace main
{
	/// <summary>
	/// One save record (system save or game save): int, long and string slots, written as counted
	/// lists (count, then the values) in little-endian binary.
	/// </summary>
	public class SaveData
	{
		public int[] ints;
		public long[] lngs;
		public string[] strs;

		public SaveData(int intCount, int lngCount, int strCount)
		{
			ints = new int[intCount];
			lngs = new long[lngCount];
			strs = new string[strCount];
			for (int i = 0; i < strCount; i++)
			{
				strs[i] = "";
			}
		}

		/// <summary>A zero-filled record reads as empty lists.</summary>
		public static SaveData Read(byte[] data)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(data));
			SaveData s = new SaveData(r.ReadInt32(), 0, 0);
			for (int i = 0; i < s.ints.Length; i++)
			{
				s.ints[i] = r.ReadInt32();
			}
			s.lngs = new long[r.ReadInt32()];
			for (int i = 0; i < s.lngs.Length; i++)
			{
				s.lngs[i] = r.ReadInt64();
			}
			s.strs = new string[r.ReadInt32()];
			for (int i = 0; i < s.strs.Length; i++)
			{
				s.strs[i] = r.ReadString();
			}
			return s;
		}

		public byte[] Write()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write(ints.Length);
			foreach (int v in ints)
			{
				w.Write(v);
			}
			w.Write(lngs.Length);
			foreach (long v in lngs)
			{
				w.Write(v);
			}
			w.Write(strs.Length);
			foreach (string v in strs)
			{
				w.Write(v ?? "");
			}
			w.Flush();
			return ms.ToArray();
		}
	}
}
