using System;
using kairo.common.cfg;
using main;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		// rows of the debug window's three pages
		private static readonly int[] DebugRows = { 11, 11, 7 };

		// The funds editor (DebugForm) edits save_.lngs[0]: the school's funds are put there when it
		// opens and taken back when the debug window runs again.
		private static bool debugFunds_;

		/// <summary>On the main menu the debug key (Config.DEBUG_CMD, key 512: the 9 key) opens the debug window.</summary>
		private void UpdateDebugOpen()
		{
			if (Config.DEBUG_CMD && GameForm.ModeMenu == 1 && canvas_.CheckKeyPulse(512))
			{
				GameForm.ModeMenu = 0;
				GameForm.ModeForm = 99;
				GameForm.DebugFormY = 0;
				GameForm.DebugStatusY = 0;
			}
		}

		/// <summary>
		/// Keys of the debug window (ModeForm 99, drawn in SubForm.DrawRankingAndDebug.cs): up/down move the row, and past
		/// the first or last row to the page before or after; left/right change the row's value; ok
		/// runs the row; back returns to the map.
		/// </summary>
		private void UpdateDebug()
		{
			if (debugFunds_)
			{
				debugFunds_ = false;
				GameForm.Shikin = apdat_.save_.lngs[0];
			}
			if (canvas_.CheckKeyPulse(4194304))
			{
				GameForm.ModeForm = 0;
				GameForm.KeyTime = -999;
				return;
			}
			if (canvas_.CheckKeyRepeat(131072) && --GameForm.DebugStatusY < 0)
			{
				GameForm.DebugFormY = (GameForm.DebugFormY + 2) % 3;
				GameForm.DebugStatusY = DebugRows[GameForm.DebugFormY] - 1;
			}
			if (canvas_.CheckKeyRepeat(524288) && ++GameForm.DebugStatusY >= DebugRows[GameForm.DebugFormY])
			{
				GameForm.DebugFormY = (GameForm.DebugFormY + 1) % 3;
				GameForm.DebugStatusY = 0;
			}
			int step = canvas_.CheckKeyRepeat(262144) ? 1 : canvas_.CheckKeyRepeat(65536) ? -1 : 0;
			bool ok = canvas_.CheckKeyPulse(1048576);
			int row = GameForm.DebugStatusY;
			switch (GameForm.DebugFormY * 16 + row)
			{
				case 0:		// 画像更新
					if (ok)
					{
						apdat_.frmGame_.ResetOffscreenImage();
					}
					break;
				case 1:		// FPS表示, メモリ表示, 処理の詳細: ON on the left, OFF on the right
				case 2:
				case 3:
					if (step != 0)
					{
						GameForm.DM_On[row - 1] = (step < 0) ? 1 : 0;
					}
					if (ok)
					{
						GameForm.DM_On[row - 1] = 1 - GameForm.DM_On[row - 1];
					}
					break;
				case 4:		// BGM, 0 = none
					GameForm.DM_On[4] = Wrap(GameForm.DM_On[4] + step, AppData.BGM.Length + 1);
					if (ok && GameForm.DM_On[4] > 0)
					{
						apdat_.PlayBgm(AppData.BGM[GameForm.DM_On[4] - 1]);
					}
					break;
				case 5:		// 効果音
					GameForm.DM_On[5] = Wrap(GameForm.DM_On[5] + step, AppData.SE.Length + 1);
					if (ok && GameForm.DM_On[5] > 0)
					{
						apdat_.PlaySe(AppData.SE[GameForm.DM_On[5] - 1]);
					}
					break;
				case 6:
					GameForm.DebugZougakuX = Wrap(GameForm.DebugZougakuX + step, 7);
					if (ok)
					{
						DebugCheat(GameForm.DebugZougakuX);
					}
					break;
				case 7:
					GameForm.DebugEventX = Wrap(GameForm.DebugEventX + step, 7);
					break;
				case 8:		// 0 every way of moving, 1-6 one of them, then the actions
					GameForm.DebugEventStartX = Wrap(GameForm.DebugEventStartX + step, 7 + GameForm.SchoolAction.Length);
					if (ok && GameForm.DebugEventStartX == 0)
					{
						for (int i = 1; i < GameForm.SchoolCar.Length; i++)
						{
							GameForm.SchoolCar[i] = 1;
						}
					}
					else if (ok && GameForm.DebugEventStartX < 7)
					{
						GameForm.SchoolCar[GameForm.DebugEventStartX] = 1;
					}
					else if (ok)
					{
						GameForm.SchoolAction[GameForm.DebugEventStartX - 7] = 1;
					}
					break;
				case 9:		// 人の絵の確認
					if (ok)
					{
						GameForm.DebugScrollBar = 0;
						GameForm.DebugStatusY = 0;
						GameForm.ModeForm = 98;
					}
					break;
				case 10:
					GameForm.DebugFuki_ = Wrap(GameForm.DebugFuki_ + step, GameForm.FukiMax);
					break;
				case 16 + 3:	// 学校の規模をアップ
					if (ok && GameForm.SchoolStar < 5)
					{
						GameForm.SchoolStar++;
					}
					break;
				case 16 + 4:	// 課題全開
					if (ok)
					{
						Open(GameForm.KadaiEnabled, 2);
					}
					break;
				case 16 + 5:	// 進路全開
					if (ok)
					{
						Open(GameForm.DreamEnabled, 2);
					}
					break;
				case 16 + 7:	// マップを出力する: a line of MapIndex a row, on the log
					if (ok)
					{
						for (int y = 0; y < GameForm.MapMaxY; y++)
						{
							string line = "";
							for (int x = 0; x < GameForm.MapMaxX; x++)
							{
								line += GameForm.MapIndex[x][y];
							}
							GameForm.Print(line);
						}
					}
					break;
				case 16 + 9:
					if (GameForm.TListMax > 0)
					{
						GameForm.DebugZyugyoX = Wrap(GameForm.DebugZyugyoX + step, GameForm.TListMax);
					}
					break;
				case 32 + 0:	// マップX, マップY: within the map's arrays
					GameForm.MapMaxX = Math.Clamp(GameForm.MapMaxX + step, 5, GameForm.MapData.Length);
					break;
				case 32 + 1:
					GameForm.MapMaxY = Math.Clamp(GameForm.MapMaxY + step, 5, GameForm.MapData[0].Length);
					break;
				case 32 + 3:	// 年, 月, 週 (48, 4 and 1 weeks)
				case 32 + 4:
				case 32 + 5:
					GameForm.TimeDay = Math.Max(0, GameForm.TimeDay + step * ((row == 3) ? 48 : (row == 4) ? 4 : 1));
					break;
				case 32 + 6:	// 高速モードOPEN
					if (ok)
					{
						Config.DEBUG_FAST = true;
					}
					break;
			}
		}

		/// <summary>The cheats of row 6: 資金増額 opens the funds editor.</summary>
		private void DebugCheat(int cheat)
		{
			switch (cheat)
			{
				case 0:
					apdat_.save_.lngs[0] = GameForm.Shikin;
					debugFunds_ = true;
					Push(new DebugForm());
					break;
				case 1:		// 研究ポイント満タン
					for (int i = 0; i < GameForm.KenkyuPoint.Length; i++)
					{
						GameForm.KenkyuPoint[i] = 999;
					}
					break;
				case 2:		// 施設全部追加: in the build palette
					Open(GameForm.KentikuEnabled, 3);
					break;
				case 3:		// 資金なし
					GameForm.Shikin = 0;
					break;
				case 5:		// アイテム全所有
					Open(GameForm.ItemHave, 1);
					break;
			}
		}

		/// <summary>
		/// Keys of the person preview (ModeForm 98): up/down the rows 顔 体 向き 数字 ｱﾙﾌｧ of page 0, and the
		/// pages 0-5 past them; left/right change the row. Ok switches MainMode 99 on and off: the arrows
		/// then move the person offset (DebugHumanPataX/Y, in Update1) instead. Back is the generic one.
		/// </summary>
		private void UpdateDebugHuman()
		{
			if (canvas_.CheckKeyPulse(1048576))
			{
				GameForm.MainMode = (GameForm.MainMode == 99) ? 0 : 99;
			}
			if (GameForm.MainMode == 99)
			{
				return;
			}
			bool up = canvas_.CheckKeyRepeat(131072);
			bool down = canvas_.CheckKeyRepeat(524288);
			int step = canvas_.CheckKeyRepeat(262144) ? 1 : canvas_.CheckKeyRepeat(65536) ? -1 : 0;
			if (GameForm.DebugScrollBar > 0)
			{
				GameForm.DebugScrollBar = Math.Clamp(GameForm.DebugScrollBar + (down ? 1 : 0) - (up ? 1 : 0), 0, 5);
				return;
			}
			if (up && GameForm.DebugStatusY > 0)
			{
				GameForm.DebugStatusY--;
			}
			if (down && ++GameForm.DebugStatusY > 4)
			{
				GameForm.DebugStatusY = 4;
				GameForm.DebugScrollBar = 1;
			}
			switch (GameForm.DebugStatusY)
			{
				case 0:
					GameForm.DebugFaceIndex = Wrap(GameForm.DebugFaceIndex + step, GameForm.imgFace.Length * 64);
					break;
				case 1:
					GameForm.DebugBodyIndex = Wrap(GameForm.DebugBodyIndex + step, GameForm.BodySeibetu.Length);
					break;
				case 2:
					GameForm.DebugHumanDirec = Wrap(GameForm.DebugHumanDirec + step, 4);
					break;
				case 3:
					GameForm.DebugVisNumber = (step != 0) ? 1 - GameForm.DebugVisNumber : GameForm.DebugVisNumber;
					break;
				case 4:
					GameForm.DebugHumanAlpha = (step != 0) ? 1 - GameForm.DebugHumanAlpha : GameForm.DebugHumanAlpha;
					break;
			}
		}

		private static int Wrap(int value, int n)
		{
			return (value + n) % n;
		}

		/// <summary>Raises every entry below level to level.</summary>
		private static void Open(int[] enabled, int level)
		{
			for (int i = 0; i < enabled.Length; i++)
			{
				enabled[i] = Math.Max(enabled[i], level);
			}
		}
	}
}
