/*
 * Handles a failed record write by freeing memory step by step and retrying the flush. The game
 * resources are disposed first and the common resources second, with a garbage collection before
 * each retry. The loop stops at the first flush that succeeds. The finally block then reloads
 * every resource set that was reached, from its listed records.
 */
using data;
using kairo.common.cfg;
using java.io;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;

namespace main
{
	public class RecordStoreResume : RecordStoreListener
	{
		public RecordStoreResume() : base()
		{
			
		}
		
		public bool OnWriteRecordError(DataOutputStream dos, System.Exception err)
		{
			AppData appData = AppData.GetInstance();
			// Each entry pairs a ResourceManager with the record numbers used to reload it: 3 for
			// game resources and 1 for common ones.
			object[][] resources = new object[][] { new object[] { appData.resGame_, new int[] { 3 } }, new object[] { appData.resCom_, new int[] { 1 } } };
			// The counter i tracks how many entries were reached, starting at 1 because entry 0 is
			// always reached. A successful flush at index 0 leaves it at 1, so only resGame_ is
			// reloaded.
			int i = 1;
			try
			{
				for (int index = 0; index < resources.Length; index++, i++)
				{
					if (Config.PRINT)
					{
						Log.Info("書き込み失敗:step-" + index);
					}
					ResourceManager res = (ResourceManager)resources[index][0];
					//ﾃﾞｨｽﾎﾟｰｽﾞしてgcして、outするまで粘る
					if (res == null)
					{
						//null時は即次の処理へ
						continue;
					}
					res.Dispose();
					AppData.Gc();
					try
					{
						dos.Flush();
						break;
					}
					catch (System.Exception)
					{
						// Returning false here still runs the finally block, so both disposed
						// managers are reloaded before the failure is reported.
						if (index == resources.Length - 1)
						{
							//もう外す処理がない
							return false;
						}
					}
				}
			}
			finally
			{
				// If the loop ends without a break, i reaches 3 and is clamped to 2.
				if (i > resources.Length)
				{
					i = resources.Length;
				}
				//読み込む処理は書き込みに成功してたら読み込むべし
				for (int j = 0; j < i; j++)
				{
					ResourceManager res = (ResourceManager)resources[j][0];
					int[] records = (int[])resources[j][1];
					if (res == null)
					{
						//null時は即次の処理へ
						continue;
					}
					for (int k = 0; k < records.Length; k++)
					{
						try
						{
							// Each reload failure is ignored so that the remaining records are
							// still tried.
							res.Load(RecordStore.ReadRecord(1, records[k]), 3);
						}
						catch (System.Exception)
						{
							//無視
						}
					}
				}
			}
			return true;
		}
	}
}
