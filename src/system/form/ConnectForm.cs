using System;
using kairo.unity.form;

namespace system.form
{
	/// <summary>
	/// "Connecting" form shown while a service thread works; closes itself once close_ is set.
	/// </summary>
	public class ConnectForm : FormBase
	{
		/// <summary>Set by the worker when done; may already be set when the form opens.</summary>
		public static bool close_;

		public ConnectForm()
			: base(8)
		{
		}

		public override bool Update()
		{
			throw new NotImplementedException(system.billing.MyBilling.ISSUE);
		}
	}
}
