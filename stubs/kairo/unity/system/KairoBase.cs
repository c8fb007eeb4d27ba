// Stand-in for the kairo framework's online-service base (outside code): user login and version check
// with the game server (kairo.unity.net.Http), the service's save data, and the hooks the game's
// service (system.KairoService) fills.
using System;
using System.IO;
using System.Text;
using System.Threading;
using java.io;
using kairo.common.cfg;
using kairo.unity.net;
using kairo.unity.util;

namespace kairo.unity.system
{
	public class KairoBase
	{
		protected static KairoBase instance_;

		// This app's version.
		public int appliVersion_ = Config.APPLI_VERSION;
		// Logged in to the server this session.
		public bool login_;
		// The start (login and OnStart) has run.
		public bool start_;

		private bool init_;
		// Server user id ("" until registered) and its pass; kept in the system save (Load/Write).
		private string userId_ = "";
		private string pass_ = "";

		public KairoBase()
		{
		}

		public void Init()
		{
			OnInit();
			init_ = true;
		}

		public bool IsInit()
		{
			return init_;
		}

		// Logs in (registering first when no user id is held), then runs OnStart, on a worker thread:
		// OnStart waits for the forms it opens. start_ is set when it is done.
		public void Start()
		{
			new java.lang.JThread(new ThreadStart(() => {
				try
				{
					Login();
				}
				catch (Exception e)
				{
					Log.Info(e);
				}
				try
				{
					OnStart();
				}
				catch (Exception e)
				{
					Log.Info(e);
				}
				start_ = true;
			})).Start();
		}

		// A server call: posts send to Config.URL_SERVER + cgi and, on success, tells Connected. Throws
		// IOException when the server fails.
		public byte[] Connect(string cgi, byte[] send, bool split)
		{
			byte[] reply = Http.Post(Config.URL_SERVER + cgi, send);
			Connected(cgi, send, split);
			return reply;
		}

		// The server's latest app version, 0 when the server cannot be reached.
		public int GetLatestVersion()
		{
			try
			{
				return int.Parse(Lines(Connect("version", null, false))[1]);
			}
			catch (IOException)
			{
				return 0;
			}
		}

		// Whether a server user id is held.
		public bool CheckUserId()
		{
			return userId_.Length > 0;
		}

		protected virtual void OnInit()
		{
		}

		public virtual void OnStart()
		{
		}

		// Called after every successful server call; a login call starts the session.
		protected virtual void Connected(string cgi, byte[] send, bool split)
		{
			if (cgi == "login")
			{
				login_ = true;
			}
		}

		// Called once a frame by the game.
		public virtual void Update()
		{
		}

		public virtual void Finish()
		{
			login_ = false;
			start_ = false;
			init_ = false;
		}

		// The service's part of the system save: the user id and pass, then what OnWrite adds.
		public void Load(byte[] data)
		{
			InputStream stream = new InputStream(data);
			userId_ = Encoding.UTF8.GetString(StreamUtil.Read(stream, true));
			pass_ = Encoding.UTF8.GetString(StreamUtil.Read(stream, true));
			OnLoad(stream);
		}

		public byte[] Write()
		{
			OutputStream os = new OutputStream();
			StreamUtil.Write(os, Encoding.UTF8.GetBytes(userId_), true);
			StreamUtil.Write(os, Encoding.UTF8.GetBytes(pass_), true);
			OnWrite(os);
			return os.ToByteArray();
		}

		// The service's part of a game save.
		public void NewGame(bool take)
		{
			OnNewGame(take);
		}

		public void LoadGame(byte[] data)
		{
			OnLoadGame(new InputStream(data));
		}

		public byte[] WriteGame()
		{
			OutputStream os = new OutputStream();
			OnWriteGame(os);
			return os.ToByteArray();
		}

		protected virtual void OnLoad(InputStream stream)
		{
		}

		protected virtual void OnWrite(OutputStream os)
		{
		}

		protected virtual void OnNewGame(bool take)
		{
		}

		protected virtual void OnLoadGame(InputStream stream)
		{
		}

		protected virtual void OnWriteGame(OutputStream os)
		{
		}

		// Saves the system data (the game's service writes it through its save code).
		public virtual void Save()
		{
		}

		public virtual void SaveAll()
		{
		}

		private void Login()
		{
			if (!CheckUserId())
			{
				pass_ = new Random().Next(1, int.MaxValue).ToString();
				string[] user = Lines(Connect("regist", Form("-1", pass_), false))[1].Split(',');
				userId_ = user[0];
				Save();
			}
			Connect("login", Form(userId_, pass_), false);
		}

		private static byte[] Form(string id, string pass)
		{
			return Encoding.UTF8.GetBytes("id=" + Uri.EscapeDataString(id) + "&pass=" + Uri.EscapeDataString(pass));
		}

		private static string[] Lines(byte[] reply)
		{
			return Encoding.UTF8.GetString(reply).Split('\n');
		}
	}
}
