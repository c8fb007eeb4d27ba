using System;
using kairo.unity.form;

namespace system.form
{
	/// <summary>
	/// Friend sign-up form.
	/// </summary>
	public class FriendForm : FormBase
	{
		private int mode_;

		public FriendForm(int mode)
			: base(7)
		{
			this.mode_ = mode;
		}

		public override bool Init()
		{
			throw new NotImplementedException(system.billing.MyBilling.ISSUE);
		}
	}
}
