using System.Collections;

namespace Assets.Scripts.data
{
	/// <summary>
	/// First-run set-up of the storage.
	/// </summary>
	public class MonkeyForBanhao
	{
		/// <summary>Set once boot has created the record stores of a fresh install.</summary>
		public static bool IsCreateRecordStoreOK;

		private static MonkeyForBanhao instance_;

		public static MonkeyForBanhao GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new MonkeyForBanhao();
			}
			return instance_;
		}

		/// <summary>The bundled data is read where it lies (Storage place 3): nothing to copy.</summary>
		public IEnumerator FirstTimeCopyStorage()
		{
			yield break;
		}
	}
}
