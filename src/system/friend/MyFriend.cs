using System;
using System.IO;
using System.Text;
using kairo.unity.util;

namespace system.friend
{
	/// <summary>
	/// Friend sign-up and the friend list, with their part of the saves. The player signs up with a
	/// friend id (and a pass made at sign-up); the list holds other players' friend ids, topped up at
	/// random from the server.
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
			friSave_ = new FriendSave();
			friendList_ = new FastVector<string>();
		}

		public bool CheckRegistFriend()
		{
			return friSave_.ints[0].Get() != 0;
		}

		/// <summary>Signs up with the friend id the player entered (FriendForm) and saves.</summary>
		public void SignUp(string id)
		{
			friSave_.strs[0] = new SecureString(id);
			friSave_.ints[0].Set(1);
			friSave_.ints[1].Set(new Random().Next(1, int.MaxValue));
			KairoService.GetInstance().Save();
		}

		/// <summary>Adds random friend ids from the server until the list is full; a failed call leaves the list as it is.</summary>
		public void UpdateRandomFriend()
		{
			try
			{
				string[] ids = ListFriends();
				Random rnd = new Random();
				for (int n = ids.Length; n > 0 && friendList_.Size() < FRIEND_MAX; n--)
				{
					int i = rnd.Next(n);
					if (!friendList_.Contains(ids[i]))
					{
						friendList_.Add(ids[i]);
					}
					ids[i] = ids[n - 1];
				}
				Log.Info("ﾌﾚﾝﾄﾞ " + friendList_.Size() + "/" + FRIEND_MAX + ": " + FriendIds());
				KairoService.GetInstance().Save();
			}
			catch (IOException e)
			{
				Log.Info(e);
			}
		}

		/// <summary>Lists the friend id on the server (a known id needs its pass). Throws when the server fails.</summary>
		public void CgiRegistFriend(string id, int pass)
		{
			KairoService.GetInstance().Connect("friend/regist", Encoding.UTF8.GetBytes("id=" + Uri.EscapeDataString(id) + "&pass=" + pass), false);
		}

		/// <summary>Drops the friends the server no longer lists. Throws when the server fails.</summary>
		public void RefreshFriendList()
		{
			string[] ids = ListFriends();
			for (int i = friendList_.Size() - 1; i >= 0; i--)
			{
				if (Array.IndexOf(ids, friendList_.ElementAt(i)) < 0)
				{
					friendList_.RemoveElementAt(i);
				}
			}
			KairoService.GetInstance().Save();
		}

		private string[] ListFriends()
		{
			byte[] reply = KairoService.GetInstance().Connect("friend/list", Encoding.UTF8.GetBytes("id=" + Uri.EscapeDataString(SecureString.ToString(friSave_.strs[0]))), false);
			string[] lines = Encoding.UTF8.GetString(reply).Split('\n');
			return lines[1..];
		}

		private string FriendIds()
		{
			string s = "";
			for (int i = 0; i < friendList_.Size(); i++)
			{
				s += (i > 0 ? "," : "") + friendList_.ElementAt(i);
			}
			return s;
		}

		// System save: the sign-up (id, flag, pass), then the friend list.
		public void Load(byte[] data)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(data));
			friSave_.strs[0] = new SecureString(r.ReadString());
			friSave_.ints[0].Set(r.ReadInt32());
			friSave_.ints[1].Set(r.ReadInt32());
			friendList_ = new FastVector<string>();
			for (int n = r.ReadInt32(); n > 0; n--)
			{
				friendList_.Add(r.ReadString());
			}
		}

		public byte[] Write()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write(SecureString.ToString(friSave_.strs[0]));
			w.Write(friSave_.ints[0].Get());
			w.Write(friSave_.ints[1].Get());
			w.Write(friendList_.Size());
			for (int i = 0; i < friendList_.Size(); i++)
			{
				w.Write(friendList_.ElementAt(i));
			}
			w.Flush();
			return ms.ToArray();
		}

		// Game save: friends belong to the player, not to a game, so the game part is empty.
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

	/// <summary>Friend save data: strs[0] the friend id, ints[0] 1 once signed up, ints[1] the pass.</summary>
	public class FriendSave
	{
		public SecureString[] strs = new SecureString[] { new SecureString("") };
		public SecureInt[] ints = new SecureInt[] { new SecureInt(0), new SecureInt(0) };
	}
}
