using System.IO;

namespace system.lineup
{
	/// <summary>
	/// The publisher's app line-up (app names), kept in the system save. Nothing in this build fills
	/// it, so it stays empty.
	/// </summary>
	public class MyLineup
	{
		private static MyLineup instance_;

		private string[] apps_ = new string[0];

		public static MyLineup GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new MyLineup();
			}
			return instance_;
		}

		public void Init()
		{
			apps_ = new string[0];
		}

		public void Load(byte[] data)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(data));
			apps_ = new string[r.ReadInt32()];
			for (int i = 0; i < apps_.Length; i++)
			{
				apps_[i] = r.ReadString();
			}
		}

		public byte[] Write()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write(apps_.Length);
			foreach (string app in apps_)
			{
				w.Write(app);
			}
			w.Flush();
			return ms.ToArray();
		}
	}
}
