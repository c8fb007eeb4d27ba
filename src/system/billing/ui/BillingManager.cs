using System;

namespace system.billing.ui
{
	/// <summary>
	/// Talks to the store: registers market purchases and applies bought items.
	/// </summary>
	public class BillingManager
	{
		private static BillingManager instance_;

		public static BillingManager GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new BillingManager();
			}
			return instance_;
		}

		public void ConnectRegistMarketPurchase()
		{
			throw new NotImplementedException(MyBilling.ISSUE);
		}

		public void RegistApplyTask(bool b)
		{
			throw new NotImplementedException(MyBilling.ISSUE);
		}

		public void UpdateApplyTask(bool b)
		{
			throw new NotImplementedException(MyBilling.ISSUE);
		}

		public bool CheckNextConsume()
		{
			throw new NotImplementedException(MyBilling.ISSUE);
		}
	}
}
