using System;

namespace system.billing
{
	/// <summary>
	/// The app's purchase items (item 0 removes the ads) and their part of the saves.
	/// </summary>
	public class MyBilling
	{
		internal const string ISSUE = "Online services: registration, version check, purchases and ads, friends, ranking";

		private static MyBilling instance_;

		private BillingItem[] items_ = new BillingItem[] { new BillingItem() };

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
			throw new NotImplementedException(ISSUE);
		}

		public void UpdateBillingItems(bool b)
		{
			throw new NotImplementedException(ISSUE);
		}

		public void UpdateApplyTask(bool b)
		{
			throw new NotImplementedException(ISSUE);
		}

		public bool CheckNextConsume()
		{
			throw new NotImplementedException(ISSUE);
		}

		public void Finish()
		{
			throw new NotImplementedException(ISSUE);
		}

		public void Load(byte[] data)
		{
			throw new NotImplementedException(ISSUE);
		}

		public byte[] Write()
		{
			throw new NotImplementedException(ISSUE);
		}

		public void NewGame(bool take)
		{
			throw new NotImplementedException(ISSUE);
		}

		public void LoadGame(byte[] data)
		{
			throw new NotImplementedException(ISSUE);
		}

		public byte[] WriteGame()
		{
			throw new NotImplementedException(ISSUE);
		}
	}

	/// <summary>A purchase item.</summary>
	public class BillingItem
	{
		private bool provision_;

		/// <summary>True once the item is bought and provided; the store answers unpaid.</summary>
		public bool CheckProvision()
		{
			return provision_;
		}
	}
}
