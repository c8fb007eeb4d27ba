using System.Collections.Generic;
using java.io;
using kairo.unity.net;
using kairo.unity.util;

namespace system.billing
{
	/// <summary>
	/// The app's purchase items (item 0 removes the ads) and their part of the saves. A store purchase
	/// becomes an apply task once it is registered with the server, and is provided (and consumed at
	/// the store) when the task is applied.
	/// </summary>
	public class MyBilling
	{
		/// <summary>Items: 0 広告削除.</summary>
		public const int ITEM_MAX = 1;

		private static MyBilling instance_;

		private BillingItem[] items_ = NewItems();

		// Store purchases not yet consumed, as last read from the store.
		private int[] purchases_ = new int[0];

		// Items registered with the server and waiting to be provided (kept in the system save).
		private List<int> tasks_ = new List<int>();

		public static MyBilling GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new MyBilling();
			}
			return instance_;
		}

		public BillingItem GetItem(int index)
		{
			return items_[index];
		}

		public void Init()
		{
			items_ = NewItems();
			purchases_ = new int[0];
			tasks_.Clear();
		}

		private static BillingItem[] NewItems()
		{
			BillingItem[] items = new BillingItem[ITEM_MAX];
			for (int i = 0; i < ITEM_MAX; i++)
			{
				items[i] = new BillingItem();
			}
			return items;
		}

		/// <summary>Reads the store's purchases (this store answers afresh each time, whatever b asks).</summary>
		public void UpdateBillingItems(bool b)
		{
			purchases_ = Market.GetPurchases();
			Log.Info("課金ｱｲﾃﾑ: 未消費の購入 " + purchases_.Length + "件, 広告削除 " + (items_[0].CheckProvision() ? "提供済" : "未購入"));
		}

		/// <summary>
		/// Provides the items of the apply tasks and consumes them at the store; save writes the saves
		/// when an item was provided.
		/// </summary>
		public void UpdateApplyTask(bool save)
		{
			if (tasks_.Count == 0)
			{
				return;
			}
			foreach (int item in tasks_)
			{
				items_[item].provision_ = true;
				Market.Consume(item);
			}
			tasks_.Clear();
			purchases_ = Market.GetPurchases();
			if (save)
			{
				KairoService.GetInstance().SaveAll();
			}
		}

		/// <summary>True while the store holds a purchase that is not yet consumed.</summary>
		public bool CheckNextConsume()
		{
			return purchases_.Length > 0;
		}

		/// <summary>Store purchases not yet registered as apply tasks.</summary>
		internal List<int> GetUnregistered()
		{
			List<int> list = new List<int>();
			foreach (int item in purchases_)
			{
				if (!tasks_.Contains(item))
				{
					list.Add(item);
				}
			}
			return list;
		}

		internal void AddApplyTask(int item)
		{
			tasks_.Add(item);
		}

		internal void RemoveApplyTask(int item)
		{
			tasks_.Remove(item);
		}

		/// <summary>The store connection ends with the app.</summary>
		public void Finish()
		{
			purchases_ = new int[0];
		}

		// System save: per item the provided flag, then the apply tasks.
		public void Load(byte[] data)
		{
			InputStream stream = new InputStream(data);
			for (int i = 0; i < ITEM_MAX; i++)
			{
				items_[i].provision_ = stream.Read() == 1;
			}
			tasks_.Clear();
			for (int n = stream.Read(); n > 0; n--)
			{
				tasks_.Add(stream.Read());
			}
		}

		public byte[] Write()
		{
			OutputStream os = new OutputStream();
			for (int i = 0; i < ITEM_MAX; i++)
			{
				os.Write(items_[i].provision_ ? 1 : 0);
			}
			os.Write(tasks_.Count);
			foreach (int item in tasks_)
			{
				os.Write(item);
			}
			return os.ToByteArray();
		}

		// Game save: no item of this build belongs to a game (item 0 belongs to the device), so the
		// game part is empty.
		public void NewGame(bool take)
		{
		}

		public void LoadGame(byte[] data)
		{
		}

		public byte[] WriteGame()
		{
			return new byte[0];
		}
	}

	/// <summary>A purchase item.</summary>
	public class BillingItem
	{
		internal bool provision_;

		/// <summary>True once the item is bought and provided; the store answers unpaid.</summary>
		public bool CheckProvision()
		{
			return provision_;
		}
	}
}
