using System;
using kairo.unity.util;

namespace system.friend
{
	/// <summary>
	/// Friend sign-up and the friend list, with their part of the saves.
	/// </summary>
	public class MyFriend
	{
		private static MyFriend instance_;

		public readonly int FRIEND_MAX = 5;

		public FriendSave friSave_ = new FriendSave();

		public FastVector<string> friendList_ = new FastVector<string>();

		public static MyFriend GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new MyFriend();
			}
			return instance_;
		}

		public void Init()
		{
			throw new NotImplementedException(system.billing.MyBilling.ISSUE);
		}

		public bool CheckRegistFriend()
		{
			throw new NotImplementedException(system.billing.MyBilling.ISSUE);
		}

		public void UpdateRandomFriend()
		{
			throw new NotImplementedException(system.billing.MyBilling.ISSUE);
		}

		public void CgiRegistFriend(string id, int pass)
		{
			throw new NotImplementedException(system.billing.MyBilling.ISSUE);
		}

		public void RefreshFriendList()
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

		public void NewGame(bool take)
		{
			throw new NotImplementedException(system.billing.MyBilling.ISSUE);
		}

		public void LoadGame(byte[] data)
		{
			throw new NotImplementedException(system.billing.MyBilling.ISSUE);
		}

		public byte[] WriteGame()
		{
			throw new NotImplementedException(system.billing.MyBilling.ISSUE);
		}
	}

	/// <summary>Friend save data: strs[0] the user id, ints[1] the pass.</summary>
	public class FriendSave
	{
		public SecureString[] strs;
		public SecureInt[] ints;
	}
}
