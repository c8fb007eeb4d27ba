using System.Collections.Generic;

namespace system.billing.ui
{
	/// <summary>
	/// Talks to the store and the server: registers market purchases as apply tasks and applies them.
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

		/// <summary>
		/// Registers with the server every store purchase not yet registered (runs after each server
		/// call). The task is taken before the call, so the call's own Connected finds nothing new.
		/// </summary>
		public void ConnectRegistMarketPurchase()
		{
			MyBilling billing = MyBilling.GetInstance();
			foreach (int item in billing.GetUnregistered())
			{
				billing.AddApplyTask(item);
				try
				{
					KairoService.GetInstance().Connect("billing/regist", System.Text.Encoding.UTF8.GetBytes("item=" + item), false);
				}
				catch (System.Exception)
				{
					billing.RemoveApplyTask(item);
					throw;
				}
			}
		}

		/// <summary>Reads the store's purchases and registers the new ones as apply tasks.</summary>
		public void RegistApplyTask(bool b)
		{
			MyBilling.GetInstance().UpdateBillingItems(b);
			ConnectRegistMarketPurchase();
		}

		public void UpdateApplyTask(bool save)
		{
			MyBilling.GetInstance().UpdateApplyTask(save);
		}

		/// <summary>True while the store still holds a purchase after the tasks were applied.</summary>
		public bool CheckNextConsume()
		{
			MyBilling billing = MyBilling.GetInstance();
			billing.UpdateBillingItems(false);
			return billing.CheckNextConsume();
		}
	}
}
