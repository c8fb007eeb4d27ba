using System.Collections;
using System.Collections.Generic;
using System.Text;
using kairo.unity.io;

namespace data
{
	/// <summary>
	/// Data read from the bundled files at start-up: the ban-word list (one word a line).
	/// </summary>
	public class StreamingData
	{
		private static StreamingData instance_;

		private List<string> banWords_ = new List<string>();

		public static StreamingData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new StreamingData();
			}
			return instance_;
		}

		public IEnumerator LoadBanWordData()
		{
			foreach (string line in Encoding.UTF8.GetString(Storage.Read(3, false, "banword.txt")).Split('\n'))
			{
				if (line.Trim().Length > 0)
				{
					banWords_.Add(line.Trim());
				}
			}
			yield break;
		}
	}
}
