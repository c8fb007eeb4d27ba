using System;

namespace system.lineup
{
	/// <summary>
	/// The publisher's app line-up, kept in the system save.
	/// </summary>
	public class MyLineup
	{
		private static MyLineup instance_;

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
			throw new NotImplementedException(system.billing.MyBilling.ISSUE);
		}

		public void Load(byte[] data)
		{
			throw new NotImplementedException(system.billing.MyBilling.ISSUE);
		}

		public byte[] Write()
		{
			throw new NotImplementedException(system.billing.MyBilling.ISSUE);
		}
	}
}
