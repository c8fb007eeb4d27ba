// Stand-in for the game's server and the framework's HTTP client (outside code): requests to
// Config.URL_SERVER are answered in-process by GameServer, which keeps what it is sent in memory.
// No network traffic; any other address is unreachable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using kairo.common.cfg;

namespace kairo.unity.net
{
	public static class Http
	{
		// How long a round trip takes, in milliseconds.
		public static int LatencyMs = 500;

		// Throws IOException when the server is down, refuses the request, or the address is not the
		// game server's.
		public static byte[] Post(string url, byte[] body)
		{
			if (!url.StartsWith(Config.URL_SERVER))
			{
				throw new IOException("unreachable: " + url);
			}
			System.Threading.Thread.Sleep(LatencyMs);
			return GameServer.Handle(url.Substring(Config.URL_SERVER.Length), body == null ? "" : Encoding.UTF8.GetString(body));
		}
	}

	// Requests: the path after URL_SERVER names the call, the body is "key=value&key=value" (UTF-8,
	// values escaped as in a URL). Replies are UTF-8 lines, "OK" first, except "dl" (the file's bytes).
	//   regist        id, pass  new user when id is -1: "OK\n<id>,<pass>"; a known id with its pass answers the same
	//   login         id, pass  "OK\n<id>"
	//   score/save    id, score "OK"
	//   score/get     id        "OK\n<score>" (0 when none was saved)
	//   version                 "OK\n<LatestVersion>"
	//   friend/regist id, pass  "OK" (the user is listed for others)
	//   friend/list   id        "OK" then one listed user id a line, the asker left out
	//   dl            file      the bytes stored by PutFile
	// An unknown user, a wrong pass, a missing file or an unknown call is refused (IOException).
	public static class GameServer
	{
		// Every request fails while this is set.
		public static bool Down;
		// The newest app version; equal to this app's, so no update is asked for.
		public static int LatestVersion = Config.APPLI_VERSION;

		private class User
		{
			public string pass;
			public string score = "0";
			public bool friend;
		}

		private static readonly Dictionary<string, User> users_ = new Dictionary<string, User>();
		private static readonly Dictionary<string, byte[]> files_ = new Dictionary<string, byte[]>();
		private static int nextId_ = 1;
		private static readonly object lock_ = new object();

		// Puts a file on the server for "dl".
		public static void PutFile(string name, byte[] data)
		{
			lock (lock_)
			{
				files_[name] = data;
			}
		}

		internal static byte[] Handle(string call, string body)
		{
			if (Down)
			{
				throw new IOException("server down");
			}
			Dictionary<string, string> p = new Dictionary<string, string>();
			foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				p[Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1));
			}
			lock (lock_)
			{
				switch (call)
				{
					case "regist":
						if (Param(p, "id") == "-1")
						{
							string id = (nextId_++).ToString();
							users_[id] = new User { pass = Param(p, "pass") };
							return Reply(id + "," + users_[id].pass);
						}
						return Reply(Param(p, "id") + "," + Known(p).pass);
					case "login":
						Known(p);
						return Reply(Param(p, "id"));
					case "score/save":
						Known(p).score = Param(p, "score");
						return Reply();
					case "score/get":
						return Reply(Known(p).score);
					case "version":
						return Reply(LatestVersion.ToString());
					case "friend/regist":
						Known(p).friend = true;
						return Reply();
					case "friend/list":
						Known(p);
						List<string> lines = new List<string>();
						foreach (KeyValuePair<string, User> u in users_)
						{
							if (u.Value.friend && u.Key != Param(p, "id"))
							{
								lines.Add(u.Key);
							}
						}
						return Reply(lines.ToArray());
					case "dl":
						if (!files_.TryGetValue(Param(p, "file"), out byte[] data))
						{
							throw new IOException("no such file: " + Param(p, "file"));
						}
						return data;
					default:
						throw new IOException("unknown call: " + call);
				}
			}
		}

		private static string Param(Dictionary<string, string> p, string key)
		{
			return p.TryGetValue(key, out string v) ? v : "";
		}

		// The user named by id, checked against pass when one is sent.
		private static User Known(Dictionary<string, string> p)
		{
			if (!users_.TryGetValue(Param(p, "id"), out User u) || (p.ContainsKey("pass") && p["pass"] != u.pass))
			{
				throw new IOException("user refused: " + Param(p, "id"));
			}
			return u;
		}

		private static byte[] Reply(params string[] lines)
		{
			return Encoding.UTF8.GetBytes("OK" + (lines.Length == 0 ? "" : "\n" + string.Join("\n", lines)));
		}
	}
}
