// Stand-in for the game's server, the framework's HTTP client and the store (outside code): requests to
// Config.URL_SERVER are answered in-process by GameServer, which keeps what it is sent in a text file
// under the save folder; no network traffic, any other address is unreachable. The store (Market)
// answers unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
	//   regist        id, pass   new user when id is -1: "OK\n<id>,<pass>"; a known id with its pass answers the same
	//   login         id, pass   "OK\n<id>"
	//   score/save    id, score  "OK"
	//   score/get     id         "OK\n<score>" (0 when none was saved)
	//   version                  "OK\n<LatestVersion>"
	//   friend/regist id, pass   "OK": friend id listed for others; a known friend id needs its pass
	//   friend/list   id         "OK" then one listed friend id a line, the asker left out
	//   billing/regist item      "OK": a store purchase registered
	//   rank/regist   name, kind, score   "OK": a ranking entry, dated now
	//   rank/list     kind, period, page  "OK\n<next page or -1>" then "name,score" lines, best first, 5 a page
	//   rank/mine     name, kind          "OK" then the name's rank for each period ("-" when none)
	//   dl            file       the bytes of the data file the game ships (the build's assets folder)
	// Periods: 0 today, 1 the last 7 days, 2 the last 30 days, 3 all time.
	// An unknown user, a wrong pass, a missing file or an unknown call is refused (IOException).
	public static class GameServer
	{
		// Every request fails while this is set; a run sets it with GAMESERVER_DOWN=1.
		public static bool Down = Environment.GetEnvironmentVariable("GAMESERVER_DOWN") == "1";
		// The newest app version: this app's unless a run sets GAMESERVER_LATEST_VERSION.
		public static int LatestVersion = int.TryParse(Environment.GetEnvironmentVariable("GAMESERVER_LATEST_VERSION"), out int v) ? v : Config.APPLI_VERSION;
		// Where the server keeps what it is sent: server.txt in the save folder unless GAMESERVER_FILE names
		// another file (two save folders with one file are two players on one server).
		public static string DataFile = Environment.GetEnvironmentVariable("GAMESERVER_FILE");

		private const int RANK_PAGE = 5;
		private static readonly int[] PERIOD_DAYS = new int[] { 1, 7, 30, 0 };

		private class User
		{
			public string pass;
			public string score = "0";
		}

		private static readonly Dictionary<string, User> users_ = new Dictionary<string, User>();
		private static readonly Dictionary<string, string> friends_ = new Dictionary<string, string>();
		private static readonly List<string> purchases_ = new List<string>();
		// name, kind, score, time (ticks)
		private static readonly List<string[]> ranks_ = new List<string[]>();
		private static int nextId_ = 1;
		private static bool loaded_;
		private static readonly object lock_ = new object();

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
				if (!loaded_)
				{
					Load();
				}
				switch (call)
				{
					case "regist":
						if (Param(p, "id") == "-1")
						{
							string id = (nextId_++).ToString();
							users_[id] = new User { pass = Param(p, "pass") };
							Save();
							return Reply(id + "," + users_[id].pass);
						}
						return Reply(Param(p, "id") + "," + Known(p).pass);
					case "login":
						Known(p);
						return Reply(Param(p, "id"));
					case "score/save":
						Known(p).score = Param(p, "score");
						Save();
						return Reply();
					case "score/get":
						return Reply(Known(p).score);
					case "version":
						return Reply(LatestVersion.ToString());
					case "friend/regist":
						if (friends_.TryGetValue(Param(p, "id"), out string pass) && pass != Param(p, "pass"))
						{
							throw new IOException("friend id taken: " + Param(p, "id"));
						}
						friends_[Param(p, "id")] = Param(p, "pass");
						Save();
						return Reply();
					case "friend/list":
						return Reply(friends_.Keys.Where(f => f != Param(p, "id")).ToArray());
					case "billing/regist":
						purchases_.Add(Param(p, "item"));
						Save();
						return Reply();
					case "rank/regist":
						ranks_.Add(new string[] { Param(p, "name"), Param(p, "kind"), Param(p, "score"), DateTime.Now.Ticks.ToString() });
						Save();
						return Reply();
					case "rank/list":
					{
						List<string[]> list = Ranking(Param(p, "kind"), int.Parse(Param(p, "period")));
						int page = int.Parse(Param(p, "page"));
						List<string> lines = new List<string> { (list.Count > (page + 1) * RANK_PAGE ? page + 1 : -1).ToString() };
						lines.AddRange(list.Skip(page * RANK_PAGE).Take(RANK_PAGE).Select(r => r[0] + "," + r[2]));
						return Reply(lines.ToArray());
					}
					case "rank/mine":
					{
						string[] lines = new string[PERIOD_DAYS.Length];
						for (int i = 0; i < lines.Length; i++)
						{
							int at = Ranking(Param(p, "kind"), i).FindIndex(r => r[0] == Param(p, "name"));
							lines[i] = at < 0 ? "-" : (at + 1).ToString();
						}
						return Reply(lines);
					}
					case "dl":
						return kairo.unity.io.Storage.Read(3, false, Param(p, "file"));
					default:
						throw new IOException("unknown call: " + call);
				}
			}
		}

		// The best entry of each name in kind within the period, best first.
		private static List<string[]> Ranking(string kind, int period)
		{
			long from = PERIOD_DAYS[period] == 0 ? 0 : DateTime.Now.AddDays(-PERIOD_DAYS[period]).Ticks;
			return ranks_.Where(r => r[1] == kind && long.Parse(r[3]) >= from)
				.GroupBy(r => r[0]).Select(g => g.OrderByDescending(r => long.Parse(r[2])).First())
				.OrderByDescending(r => long.Parse(r[2])).ToList();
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

		// The data file: one record a line, tab-separated escaped fields, the kind first.
		private static string FilePath()
		{
			return DataFile ?? Path.Combine(kairo.unity.io.RecordStore.Folder, "server.txt");
		}

		private static void Load()
		{
			loaded_ = true;
			if (!File.Exists(FilePath()))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(FilePath()))
			{
				string[] f = line.Split('\t').Select(Uri.UnescapeDataString).ToArray();
				switch (f[0])
				{
					case "user":
						users_[f[1]] = new User { pass = f[2], score = f[3] };
						nextId_ = Math.Max(nextId_, int.Parse(f[1]) + 1);
						break;
					case "friend":
						friends_[f[1]] = f[2];
						break;
					case "purchase":
						purchases_.Add(f[1]);
						break;
					case "rank":
						ranks_.Add(f.Skip(1).ToArray());
						break;
				}
			}
		}

		private static void Save()
		{
			List<string[]> lines = new List<string[]>();
			lines.AddRange(users_.Select(u => new string[] { "user", u.Key, u.Value.pass, u.Value.score }));
			lines.AddRange(friends_.Select(f => new string[] { "friend", f.Key, f.Value }));
			lines.AddRange(purchases_.Select(item => new string[] { "purchase", item }));
			lines.AddRange(ranks_.Select(r => new string[] { "rank" }.Concat(r).ToArray()));
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath())));
			File.WriteAllLines(FilePath(), lines.Select(l => string.Join("\t", l.Select(Uri.EscapeDataString))));
		}
	}

	// The store: the purchases made on this device, waiting to be consumed once provided. It answers
	// unpaid: the list starts empty, and only a test's own call adds to it.
	public static class Market
	{
		public static readonly List<int> Purchases = new List<int>();

		public static int[] GetPurchases()
		{
			lock (Purchases)
			{
				return Purchases.ToArray();
			}
		}

		public static void Consume(int item)
		{
			lock (Purchases)
			{
				Purchases.Remove(item);
			}
		}
	}
}
