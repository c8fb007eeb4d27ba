using System;
using System.IO;
using System.Text;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		// Set by a failed ranking request; shown as a dialog on the next update.
		private static string netError_;

		/// <summary>
		/// Keys of the net ranking (ModeForm 100, drawn in SubForm.DrawRankingAndDebug.cs; it sits behind the high score,
		/// which this Lite build refuses). Page 0: left/right the record, 自分の順位 (page 3) or
		/// ランキング (page 1, the period, then page 2, the list with up/down for its pages). A request
		/// runs on its own thread while NetTime is set; back returns a page, and from page 0 to the
		/// high score.
		/// </summary>
		private void UpdateNetRanking()
		{
			if (GameForm.NetTime != 0)
			{
				return;
			}
			if (netError_ != null)
			{
				Push(netError_);
				netError_ = null;
				return;
			}
			bool ok = canvas_.CheckKeyPulse(1048576);
			bool back = canvas_.CheckKeyPulse(4194304);
			bool up = canvas_.CheckKeyRepeat(131072);
			bool down = canvas_.CheckKeyRepeat(524288);
			int rows = (GameForm.NetPage == 0) ? 2 : (GameForm.NetPage == 1) ? 4 : 0;
			if (rows > 0 && (up || down))
			{
				GameForm.StatusY = (GameForm.StatusY + (up ? rows - 1 : 1)) % rows;
			}
			string record = "name=" + Uri.EscapeDataString(GameForm.KirokuName[GameForm.StatusX] ?? "") + "&kind=" + GameForm.StatusX;
			if (GameForm.NetPage == 0)
			{
				if (canvas_.CheckKeyRepeat(65536) || canvas_.CheckKeyRepeat(262144))
				{
					GameForm.StatusX = 1 - GameForm.StatusX;
				}
				if (ok && GameForm.StatusY == 0)
				{
					NetRequest(3, "rank/mine", record);
				}
				else if (ok)
				{
					GameForm.NetPage = 1;
					GameForm.StatusY = 0;
				}
				else if (back)
				{
					GameForm.ModeForm = 91;
					GameForm.StatusY = 0;
					GameForm.KeyTime = -999;
				}
			}
			else if (GameForm.NetPage == 1)
			{
				if (ok)
				{
					GameForm.NetMode = GameForm.StatusY;
					NetRequest(2, "rank/list", "kind=" + GameForm.StatusX + "&period=" + GameForm.NetMode + "&page=0");
				}
				else if (back)
				{
					GameForm.NetPage = 0;
					GameForm.StatusY = 1;
				}
			}
			else if (GameForm.NetPage == 2)
			{
				int page = (up && GameForm.NetPageNow > 0) ? GameForm.NetPageNow - 1 : (down && GameForm.NetPageNext >= 0) ? GameForm.NetPageNext : -1;
				if (page >= 0)
				{
					NetRequest(2, "rank/list", "kind=" + GameForm.StatusX + "&period=" + GameForm.NetMode + "&page=" + page);
				}
				else if (back)
				{
					GameForm.NetPage = 1;
					GameForm.StatusY = GameForm.NetMode;
				}
			}
			else if (ok || back)
			{
				GameForm.NetPage = 0;
				GameForm.StatusY = 0;
			}
		}

		/// <summary>
		/// Asks the server on a thread of its own and opens page with the answer; the shown record is
		/// registered first while it is not (KirokuTouroku).
		/// </summary>
		private void NetRequest(int page, string cgi, string body)
		{
			int kind = GameForm.StatusX;
			GameForm.NetTime = 1;
			new java.lang.JThread(new System.Threading.ThreadStart(() => {
				try
				{
					if (GameForm.KirokuTouroku[kind] == 0 && GameForm.KirokuSuzi[kind] > 0)
					{
						apdat_.Post("rank/regist", "name=" + Uri.EscapeDataString(GameForm.KirokuName[kind]) + "&kind=" + kind + "&score=" + GameForm.KirokuSuzi[kind]);
						GameForm.KirokuTouroku[kind] = 1;
					}
					string[] lines = Encoding.UTF8.GetString(apdat_.Post(cgi, body)).Split('\n');
					if (page == 2)
					{
						GameForm.NetPageNow = int.Parse(body.Substring(body.LastIndexOf('=') + 1));
						GameForm.NetPageNext = int.Parse(lines[1]);
						GameForm.NetListName = new string[lines.Length - 2];
						GameForm.NetListKazu = new string[lines.Length - 2];
						for (int i = 2; i < lines.Length; i++)
						{
							int comma = lines[i].LastIndexOf(',');
							GameForm.NetListName[i - 2] = lines[i].Substring(0, comma);
							GameForm.NetListKazu[i - 2] = Comma(long.Parse(lines[i].Substring(comma + 1)));
						}
					}
					else
					{
						GameForm.NetListKazu = new string[4];
						for (int i = 0; i < 4; i++)
						{
							GameForm.NetListKazu[i] = (lines[i + 1] == "-") ? "-" : lines[i + 1] + "位";
						}
					}
					GameForm.NetPage = page;
				}
				catch (IOException)
				{
					netError_ = apdat_.GetHttpErrorText();
				}
				GameForm.NetTime = 0;
			})).Start();
		}
	}
}
