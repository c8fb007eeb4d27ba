/*
 * Draws the school's sub-screens, chosen by GameForm.ModeForm, and registers their touch regions.
 * The screens are the four-page school report, the conversation window that types text out, the
 * message and yes/no dialogs, the full-screen minimap desk view, three small menus, the
 * first-student and school-name setup pages, and the graduate career list. Everything is read from
 * static GameForm state, and the method is meant to be called every frame. It also writes some
 * state back: the scroll fields scrollValue_ and select_, GameForm.KaiwaTime, GameForm.TypeList
 * and GameForm.ListMax, GameForm.G2, the cached miniMap offscreen and the errorFunc_ markers. The
 * ModeForm branches are separate if statements, so only the branch whose value matches draws
 * anything.
 */
using System.Collections.Generic;

using surface;
using kairo.common.cfg;
using kairo.unity.graphics;

using UnityEngine;


namespace form
{
	public partial class SubForm : MyFormBase
	{
		// モードごとの画面（開始画面の続き）
		private void DrawSchoolInfoAndSetup(kairo.unity.ui.Graphics g)
		{
			// t is the loop index. t2 and sw are scratch counters in several branches, and sw is
			// overwritten with the side margin width at the desk view step, so earlier values must
			// not be relied on after that point.
			int t, t2, sw;
			kairo.unity.ui.Font fo;


			fo = g.GetFont(null);

			// 成績
			if (GameForm.ModeForm == 13)
			{
				//画面ウィンドウ
				GameForm.DrawWindow(g, 220, 170, 11, MyFormBase.LT("学校情報") + " " + (GameForm.StatusX + 1) + "/3");
				//見本の白い囲み
				GameForm.DrawBox(g, 17, 85, 219, 195);

				// The two arrow touch regions bob sideways with the key animation timer.
				// KeyAnimeT/4%3 cycles 0,1,2; at KeyAnimeT=20 it gives 5%3=2, so the left arrow
				// sits at x=28 and the right one at x=208.
				surface.GameView.AddTouch(g, 1, 30 - GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, 16);
				surface.GameView.AddTouch(g, 1, 206 + GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);

				//スクロール位置がおかしい時の対策
				if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_)
				{
					// Resyncs the scroll state when the GameForm position and the local fields
					// disagree. It keeps select_ = StatusY + scrollValue_; for example FormY=2 and
					// StatusY=1 give scrollValue_=2 and select_=3.
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}

				//見本だよ
				if (GameForm.StatusX == 0)
				{
					// The scroll touch region for page 0 runs down the right edge of the white
					// box, from y=86 and 107 pixels tall.
					surface.GameView.AddTouch(g, 12, 219, 86, 3, 107, 262144, kairo.unity.surface.TouchOption.Create(new int[] { 2, 1, 131072 }).Flag(4));


					// In non-Japanese layouts the icon and school name shift left (4 and 6 pixels)
					// to leave room for longer text.
					g.DrawImage(GameForm.imgMain, 23 - (MyFormBase.Jp() ? 0 : 4), 68, 38, 68, 19, 16);
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LF("11,,+1"), GameForm.SchoolName, 48 - (MyFormBase.Jp() ? 0 : 6), 70);
					g.SetColor(30, 30, 30);
					// The founding figure is TimeDay/48+1 in integer division, so TimeDay 0..47
					// shows 1 and TimeDay=100 shows 3.
					g.DrawString(MyFormBase.LF(",+8"), MyFormBase.LT("創立 <0>年", (GameForm.TimeDay / 48 + 1)), 212, 70, 4);


					// 学校規模の表示
					if (GameForm.FormY == 0)
					{
						// Up to four stars are drawn as four empty slots with SchoolStar filled
						// ones on top of them. With SchoolStar=3 the slots sit at
						// x=148,160,172,184 and the first three are overdrawn. Five and six stars
						// are all drawn filled, shifted left by 6 and 12 pixels so the wider row
						// stays roughly centred.
						if (GameForm.SchoolStar <= 4)
						{
							for (t = 0; t < 4; t++)
							{
								g.DrawImage(GameForm.imgFuki, 148 + 12 * t,99 , 159, 13, 11, 10);
							}
							for (t = 0; t < GameForm.SchoolStar; t++)
							{
								g.DrawImage(GameForm.imgFuki, 148 + 12 * t, 99, 170, 13, 11, 10);
							}
						}
						else if (GameForm.SchoolStar == 5)
						{
							for (t = 0; t < 5; t++)
							{
								g.DrawImage(GameForm.imgFuki, 148 + 12 * t - 6, 99, 159, 13, 11, 10);
								g.DrawImage(GameForm.imgFuki, 148 + 12 * t - 6, 99, 170, 13, 11, 10);
							}
						}
						else if (GameForm.SchoolStar == 6)
						{
							for (t = 0; t < 6; t++)
							{
								g.DrawImage(GameForm.imgFuki, 148 + 12 * t - 12, 99, 159, 13, 11, 10);
								g.DrawImage(GameForm.imgFuki, 148 + 12 * t - 12, 99, 170, 13, 11, 10);
							}
						}


						//テキスト
						g.SetColor(60, 100, 200);
						g.DrawString("規模", 28, 97);
						g.SetColor(159, 189, 255);
						// The highlight bar follows StatusY with a 19-pixel row pitch (13+6), so
						// it sits at y=116 or 135. These match the two outlined rows and the two
						// touch regions registered just below.
						g.FillRect(128, 116 + GameForm.StatusY * (13 + 6), 82, 14);
						g.DrawRect(128, 116, 82, 14);
						g.DrawRect(128, 116 + 19, 82, 14);
						// The touch values differ by one per row (131072 for the budget row,
						// 131073 for the top-ten row), which is how a tap picks the row.
						surface.GameView.AddTouch(g, 3, 128, 116, 82, 14, 131072);
						surface.GameView.AddTouch(g, 3, 128, 135, 82, 14, 131073);
						//カーソル
						g.DrawImage(GameForm.imgMain, 210 + GameForm.KeyAnimeT / 6 % 2, 118 + GameForm.StatusY * 19, 66, 0, 16, 10);

						g.SetColor(30, 30, 30);
						// StarName is indexed with SchoolStar-1, so this line needs SchoolStar to
						// be at least 1.
						g.DrawString(GameForm.StarName[GameForm.SchoolStar - 1], 100, 97, 2);
						//授業料
						string str = MyFormBase.LT("<0>/月", MyFormBase.YEN(GameForm.SchoolGessya(0)));
						g.DrawString(str, 208, 117, 4);


						g.SetColor(60, 100, 200);
						g.DrawString(MyFormBase.LT("授業料 <0>人 ×", (long)GameForm.SchoolHumanMax[0]), 28, 117);
						g.DrawString("青春ﾎﾟｲﾝﾄ最高", 28, 117 + 19);
						g.DrawString("施設", 28, 117 + 19 * 2);
						g.DrawString("誕生ｶｯﾌﾟﾙ", 28, 117 + 19 * 3);
						g.DrawString("人気ｽﾎﾟｯﾄ", 28 + 96, 117 + 19 * 2);
						g.DrawString("部活発見", 28 + 96, 117 + 19 * 3);

						g.SetColor(30, 30, 30);
						GameForm.DrawYen(g, 196, 138, GameForm.SchoolSeisyunMax, 0, 1, 1);
						g.DrawString(MyFormBase.LT("<0>種類", GameForm.SchoolSisetuMax), 114, 117 + 19 * 2, 4);
						g.DrawString(MyFormBase.LT("<0>組", GameForm.SchoolCouple), 114, 117 + 19 * 3, 4);
						g.DrawString(MyFormBase.LT("<0>個", GameForm.SchoolSenmonMax), 208, 117 + 19 * 2, 4);
						g.DrawString(MyFormBase.LT("<0>種", GameForm.SchoolBukatuMax), 208, 117 + 19 * 3, 4);

						//注意書き
						g.SetColor(60, 100, 200);
						// The hint line at the bottom depends on the selected row. Only rows 0 and
						// 1 have hints, because only two selectable rows exist on this sub-page.
						if (GameForm.StatusY == 0)
						{
							g.DrawString("決定ｷｰで運営予算が見れます", 120, 198, 2);
						}
						if (GameForm.StatusY == 1)
						{
							g.DrawString("決定ｷｰでﾄｯﾌﾟ10を表示します", 120, 198, 2);
						}
					}
					else
					{ // 学力の表示
						// When FormY is not 0 the same page shows the academic summary instead of
						// the size and money summary.
						g.SetColor(60, 100, 200);
						g.DrawString("合計学科", 28, 98);
						g.DrawString("進路発見", 28, 117);
						g.DrawString("教員", 28 + 102, 98);
						g.DrawString("卒業生", 28 + 102, 117);

						g.SetColor(30, 30, 30);
						g.DrawString(MyFormBase.LF(",+4"), MyFormBase.LT("Lv.<0>", GameForm.SchoolGoukeiGakka), 114, 98, 4);
						g.DrawString(MyFormBase.LF(",+4"), MyFormBase.LT("<0>個", GameForm.SchoolHakkenDream), 114, 117, 4);
						g.DrawString(MyFormBase.LF(",+2"), MyFormBase.LT("<0>人", GameForm.SchoolHumanMax[1]), 208, 98, 4);
						g.DrawString(MyFormBase.LF(",+2"), MyFormBase.LT("<0>人", GameForm.SchoolSotugyoMax), 208, 117, 4);

						//5科目のテスト
						for (t = 0; t < 5; t++)
						{
							// Each of the five subjects gets a 29-pixel column, with the icon
							// taken from a strip of 23-pixel cells. Subject 2, for example, is
							// drawn at x=130 from source x=46.
							g.DrawImage(GameForm.imgDataIcon, 72 + 29 * t, 140, 0 + 23 * t, 33, 23, 12);
							GameForm.DrawYen(g, 92 + 29 * t, 158, GameForm.SchoolKamokuTest[t][0], 0, 1, 1);
							// The change from the previous test is shown only when both the
							// previous score [t][1] and the current score [t][0] are positive. t2
							// is current minus previous, so 70 now against 64 before gives +6.
							if (GameForm.SchoolKamokuTest[t][1] > 0 && GameForm.SchoolKamokuTest[t][0] > 0)
							{
								t2 = GameForm.SchoolKamokuTest[t][0] - GameForm.SchoolKamokuTest[t][1];
								if (t2 > 0)
								{
									GameForm.DrawYen(g, 92 + 29 * t, 175, t2, 2, 1, 1);
								}
								else if (t2 < 0)
								{
									GameForm.DrawYen(g, 92 + 29 * t, 175, t2, 2, 1, 1);
								}
								else
								{
									GameForm.DrawYen(g, 92 + 29 * t, 175, t2, 2, 1, 1);
								}
							}
						}
						g.SetColor(60, 100, 200);
						g.DrawString(MyFormBase.LF("11,,+1"), "平均点", 28, 156);
						g.DrawString(MyFormBase.LF("11,,+1"), "前回比", 28, 173);

						//就職率表示
						g.SetColor(30, 30, 30);
						g.DrawString("就職進学率", 28 + 94, 198);
						// A rate of zero or less is shown as dashes rather than 0%.
						if (GameForm.SchoolSingakuPer <= 0)
						{
							g.DrawString("-- ", 212, 198, 4);
						}
						else
						{
							g.DrawString(GameForm.SchoolSingakuPer + "%", 216, 198, 4);
						}
					}
				}
				else if (GameForm.StatusX == 1) //制服
				{
					// The uniform page registers its own scroll region with different option
					// values from page 0.
					surface.GameView.AddTouch(g, 12, 219, 86, 3, 107, 262144, kairo.unity.surface.TouchOption.Create(new int[] { 1, 1, 131072 }));

					g.SetColor(60, 100, 200);
					g.DrawString("導入されたもの", 120, 70, 2);

					// One male and one female figure are drawn in their current uniforms,
					// SeifukuKigae[0][0] and SeifukuKigae[1][0].
					GameForm.DrawHuman(g, 76, 92, 0, GameForm.SeifukuKigae[0][0], 6);
					GameForm.DrawHuman(g, 144, 92, 35, GameForm.SeifukuKigae[1][0], 6);

					// Drawing the figures may leave a clip region set, so it is cleared before the
					// text and lists below are drawn.
					g.ClearClip();

					t2 = 0;
					sw = 0;
					// Counts the enabled uniforms for each sex: t2 counts boys' entries and sw
					// counts girls' entries equal to 1. The loop uses the length of
					// SeifukuEnabled[0] for both arrays, so SeifukuEnabled[1] must be at least
					// that long.
					for (t = 0; t < GameForm.SeifukuEnabled[0].Length; t++)
					{
						if (GameForm.SeifukuEnabled[0][t] == 1)
						{
							t2++;
						}

						if (GameForm.SeifukuEnabled[1][t] == 1)
						{
							sw++;
						}
					}

					g.SetColor(30, 30, 30);
					g.DrawString(MyFormBase.LT("<0>種類", t2), 118, 90 + 20, 2);
					g.DrawString(MyFormBase.LT("<0>種類", sw), 186, 90 + 20, 2);

					g.SetColor(60, 100, 200);
					g.DrawString("男子", 103, 95);
					g.SetColor(255, 100, 100);
					g.DrawString("女子", 171, 95);
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LF("11,-6,+1"), "制服 ", 34, 96);

					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LF(",-12"), "移動ｱｲﾃﾑ", 58, 128);
					g.DrawString("実技教材", 154, 128);

					// Movement items 1..5 are laid out in two columns and rows 16 pixels apart.
					// t=1 goes to (34,144), t=2 to (94,144) and t=3 to (34,160). Items not yet
					// owned, with SchoolCar[t] at 0 or below, show as question marks.
					for (t = 1; t <= 5; t++)
					{
						if (GameForm.SchoolCar[t] > 0)
						{
							g.SetColor(30, 30, 30);
							g.DrawString(MyFormBase.LF(",-4"), GameForm.CarName[t], 34 + 60 * ((t - 1) % 2), 90 + 16 * ((t - 1) / 2 + 3) + 18 - 12);
							g.DrawString("○", 70 + 60 * ((t - 1) % 2), 90 + 16 * ((t - 1) / 2 + 3) + 18 - 12);
						}
						else
						{
							g.SetColor(30, 30, 30);
							g.DrawString("？？？", 34 + 60 * ((t - 1) % 2), 90 + 16 * ((t - 1) / 2 + 3) + 18 - 12);
						}
					}

					// Up to three practical materials share the right column at x=154 with the
					// same row pitch. A circle marks each one whose SchoolAction entry is
					// positive.
					for (t = 0; t < 3; t++)
					{
						if (GameForm.SchoolAction[t] > 0)
						{
							g.SetColor(30, 30, 30);
							g.DrawString(GameForm.ActionName[t], 154, 90 + 16 * (t + 3) + 18 - 12);
							g.DrawString(MyFormBase.LF(",+10"), "○", 190, 90 + 16 * (t + 3) + 18 - 12);
						}
						else
						{
							g.SetColor(30, 30, 30);
							g.DrawString("？？？", 154, 90 + 16 * (t + 3) + 18 - 12);
						}
					}

					g.SetColor(159, 189, 255);
					// The highlight bar is wider for non-Japanese text (37..203 instead of
					// 64..176), but the touch region below keeps the Japanese size.
					g.FillRect((MyFormBase.Jp() ? 64 : 37), 197, (MyFormBase.Jp() ? 112 : 166), 14);
					surface.GameView.AddTouch(g, 3, 64, 197, 112, 14, 131072);
					g.DrawImage(GameForm.imgMain, 174 + GameForm.KeyAnimeT / 6 % 2 + (MyFormBase.Jp() ? 0 : 27), 200, 66, 0, 16, 10);

					g.SetColor(30, 30, 30);
					g.DrawString("決定で制服の変更", 120, 198, 2);
				}
				else if (GameForm.StatusX == 2) //人気
				{
					// The popularity page is drawn entirely by DrawNinki with argument 0.
					DrawNinki(g, 0);
				}
				else if (GameForm.StatusX == 20) //試験結果
				{
					// The test results page has its own scroll region setup.
					surface.GameView.AddTouch(g, 12, 219, 86, 3, 106, 1048576, kairo.unity.surface.TouchOption.Create(new int[] { 1, 1, 0 }));

					g.SetColor(60, 100, 200);
					g.DrawString("試験の結果", 38, 70);
					g.DrawString("前回比", 38 + 164, 70, 4);

					for (t = 0; t < 5; t++)
					{
						g.SetColor(60, 100, 200);
						// Each of the five subjects takes an 18-pixel row starting at y=99. A
						// current score of 0 is treated as no result and shown as "--点".
						g.DrawString(MyFormBase.LT(GameForm.KamokuName[t]), 38, 93 + 18 + 18 * t - 12);

						g.SetColor(30, 30, 30);
						if (GameForm.SchoolKamokuTest[t][0] == 0)
						{
							g.DrawString("--点", 104, 93 + 18 + 18 * t - 12, 4);
						}
						else
						{
							g.DrawString(MyFormBase.LT("<0>点", GameForm.SchoolKamokuTest[t][0]), 104, 93 + 18 + 18 * t - 12, 4);
						}

						// The bar frame is 51 pixels wide plus a 1-pixel end cap at x=161.
						g.DrawImage(GameForm.imgMain, 110, 93 + 18 + 18 * t - 9, 131, 107, 51, 8);
						g.DrawImage(GameForm.imgMain, 161, 93 + 18 + 18 * t - 9, 131, 107, 1, 8);

						// The bar length is score*52/101 in integer division. A score of 100 gives
						// 51 pixels, exactly filling the frame, and 50 gives 25.
						g.DrawImage(GameForm.imgMain, 110, 93 + 18 + 18 * t - 9, 131, 115, GameForm.SchoolKamokuTest[t][0] * 52 / 101, 7);

						// The difference from the previous test is coloured blue if it rose, red
						// if it fell and dark grey if it is unchanged. Only a rise gets an
						// explicit "+" sign, because a negative number already carries its minus.
						if (GameForm.SchoolKamokuTest[t][1] > 0 && GameForm.SchoolKamokuTest[t][0] > 0)
						{
							if (GameForm.SchoolKamokuTest[t][0] - GameForm.SchoolKamokuTest[t][1] > 0)
							{
								g.SetColor(30, 30, 255);
								g.DrawString("+" + MyFormBase.LT("<0>点", (GameForm.SchoolKamokuTest[t][0] - GameForm.SchoolKamokuTest[t][1])), 202, 93 + 18 + 18 * t - 12, 4);
							}
							else if (GameForm.SchoolKamokuTest[t][0] - GameForm.SchoolKamokuTest[t][1] < 0)
							{
								g.SetColor(255, 30, 30);
								g.DrawString(MyFormBase.LT("<0>点", (GameForm.SchoolKamokuTest[t][0] - GameForm.SchoolKamokuTest[t][1])), 202, 93 + 18 + 18 * t - 12, 4);
							}
							else
							{
								g.SetColor(30, 30, 30);
								g.DrawString(MyFormBase.LT("<0>点", (GameForm.SchoolKamokuTest[t][0] - GameForm.SchoolKamokuTest[t][1])), 202, 93 + 18 + 18 * t - 12, 4);
							}
						}
						else
						{
							g.SetColor(30, 30, 30);
							g.DrawString("--点", 202, 93 + 18 + 18 * t - 12, 4);
						}
					}

					g.SetColor(159, 189, 255);
					g.FillRect(52, 197, 136, 14);
					// Here the cursor arrow cycles over three offsets (KeyAnimeT/6%3), unlike the
					// two-offset blink used on other screens.
					g.DrawImage(GameForm.imgMain, 183 + GameForm.KeyAnimeT / 6 % 3, 201, 66, 0, 16, 10);
					g.SetColor(30, 30, 30);
					g.DrawString("過去の試験結果を表示", 120, 198, 2);
				}
			}

			// 会話ウィンドウ
			if (GameForm.ModeForm == 14)
			{
				//会話文字の最後まで
				if (GameForm.KaiwaTime < java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]
					+ GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]))
				{
					GameForm.KaiwaTime += (MyFormBase.Jp() ? 3 : 5);
				}
				//会話文字の最後まで
				if (GameForm.KaiwaTime > java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]
					+ GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]))
				{
					// Clamps the counter to the page length so a step of 3 or 5 cannot overshoot.
					// This keeps the per-line split below within the line lengths and makes the
					// end-of-page check exact.
					GameForm.KaiwaTime = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]
					+ GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]);
				}
				//画面ウィンドウ
				GameForm.DrawWindow(g, 204, 132, 0, "会話ウィンドウ");
				// キャラの囲み
				GameForm.DrawBox(g, 25, 81, 214, 158);

				// 顔
				if (GameForm.KaiwaFaceG >= 0 || GameForm.KaiwaBodyG >= 0)
				{
					GameForm.DrawHuman(g, 182, 151, GameForm.KaiwaFaceG, GameForm.KaiwaBodyG, 6);
				}
				else if (GameForm.KaiwaFaceG == -2)	// 顔 (CGムービー)
				{
					g.DrawImage(GameForm.imgMain, 180, 161, 78, 191, 31, 21);
				}

				// 線
				g.DrawImage(GameForm.imgMain, 170, 155, 115, 0, 7, 6);

				// len holds how many characters of each of the four lines to show, filled line by
				// line from KaiwaTime. With line lengths 10, 8, 6 and 0 and KaiwaTime=13, len
				// becomes {10, 3, 0, 0}. Once the first three lines are full, the fourth gets the
				// remainder.
				int[] len = new int[4];

				if (GameForm.KaiwaTime <= java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]))
				{
					len[0] = GameForm.KaiwaTime;
				}
				else if (GameForm.KaiwaTime <= java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]) + java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]))
				{
					len[0] = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]);
					len[1] = GameForm.KaiwaTime - java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]);
				}
				else if (GameForm.KaiwaTime <= java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]) + java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]) + java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]))
				{
					len[0] = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]);
					len[1] = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]);
					len[2] = GameForm.KaiwaTime - java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]) - java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]);
				}
				else
				{
					len[0] = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]);
					len[1] = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]);
					len[2] = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]);
					len[3] = GameForm.KaiwaTime - java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]) - java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]) - java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]);
				}

				g.SetColor(30, 70, 170);
				// 文字
				for (t = 0; t <= 3; t++)
				{
					// Each line is cut to its revealed length and drawn at a 16-pixel pitch
					// starting at y=90.
					g.DrawString(MyFormBase.LF(",-2"), java.lang.StringEx.SubstringJ(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + t], 0, len[t]), 36, 102 + 16 * t - 12);
				}

				// 次へ
				if (java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]) <= GameForm.KaiwaTime)
				{
					g.DrawImage(GameForm.imgMain, 197, 149, 60, 0, 6, 3 * (GameForm.KeyAnimeT / 8 % 2));
				}

				//名前
				g.SetColor(60, 100, 200);
				g.DrawString(MyFormBase.LF("11,,+1"), GameForm.KaiwaName, 104, 166, 2);

				// The conversation window registers only a simple touch of kind 2 and no row
				// regions.
				surface.GameView.AddTouch(2);
			}

			// メッセージウィンドウ
			if (GameForm.ModeForm == 15)
			{
				//画面ウィンドウ
				GameForm.DrawWindow(g, 200, 110, 0, "メッセージ");
				//見本の白い囲み
				GameForm.DrawBox(g, 26, 90, 213, 148);

				g.SetColor(30, 30, 30);


				// Each ModeCaption value selects fixed message text. Two-line messages start at
				// y=105 and one-line messages are centred lower, at about y=113.
				if (GameForm.ModeCaption == 1)
				{
					g.DrawString("このデータは既に", 120, 90 + 15, 2);
					g.DrawString("登録されています", 120, 90 + 15 + 16, 2);
				}

				if (GameForm.ModeCaption == 2)
				{
					g.DrawString("ランキングに登録を", 120, 90 + 15, 2);
					g.DrawString("先に行って下さい", 120, 90 + 15 + 16, 2);
				}

				if (GameForm.ModeCaption == 3)
				{
					g.DrawString("通信を許可し電波状況", 120, 90 + 15, 2);
					g.DrawString("を確認して下さい", 120, 90 + 15 + 16, 2);
				}

				if (GameForm.ModeCaption == 4)
				{
					g.DrawString("ロードできるデータ", 120, 90 + 15, 2);
					g.DrawString("がありません", 120, 90 + 15 + 16, 2);
				}

				if (GameForm.ModeCaption == 5)
				{
					g.DrawString("校内新聞の最新号が", 120, 90 + 15, 2);
					g.DrawString("貼り出されました", 120, 90 + 15 + 16, 2);
				}

				if (GameForm.ModeCaption == 50)
				{
					g.DrawString("ゲームセーブ中", 120, 90 + 23, 2);
				}
				if (GameForm.ModeCaption == 51)
				{
					g.DrawString("ゲームセーブ完了", 120, 90 + 23, 2);
				}
				if (GameForm.ModeCaption == 52)
				{
					g.DrawString("資金が足りません", 120, 90 + 23, 2);
				}

				if (GameForm.ModeCaption == 58)
				{
					g.DrawString("0Pは登録できません", 120, 90 + 23, 2);
				}
				if (GameForm.ModeCaption == 59)
				{
					g.DrawString("0円は登録できません", 120, 90 + 23, 2);
				}

				if (GameForm.ModeCaption == 100)
				{
					// The text has two placeholders, and the building name and the count are
					// passed as one string joined by a tab. The count comes from KaishaPListMax,
					// indexed through the building's KentikuPoint entry.
					g.DrawString(MyFormBase.LT("<0>は<1>個あります",
						MyFormBase.LT(GameForm.KentikuName[GameForm.KentikuIndex]) + "\t" + GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.KentikuIndex]]), 120, 90 + 15, 2);
					g.DrawString("その他詳細は工事中", 120, 90 + 15 + 18, 2);
				}

				if (GameForm.ModeCaption == 150)
				{
					g.DrawString("ゲームを終了します", 120, 90 + 24, 2);
				}
				if (GameForm.ModeCaption == 151)
				{
					g.DrawString("ゲームを終了して", 120, 90 + 15, 2);
					g.DrawString("カイロパークへ接続します", 120, 90 + 15 + 18, 2);
				}

				if (GameForm.ModeCaption == 154)
				{
					g.DrawString("行事の開催を見送ります", 120, 90 + 24, 2);
				}
				if (GameForm.ModeCaption == 155)
				{
					g.DrawString("教育ﾎﾟｲﾝﾄが余ってますが", 120, 90 + 15, 2);
					g.DrawString("割り振りを終了します", 120, 90 + 15 + 18, 2);
				}

				if (GameForm.ModeCaption == 200)
				{
					// Captions 200 and 201 refer to the person stored at HumanZyumin[HumanIndex].
					// Caption 201 also shows that resident's ZyuminKyuyo value as the severance
					// amount.
					g.DrawString(MyFormBase.LT("本当に <0>を", GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanIndex])), 120, 90 + 15, 2);
					g.DrawString("退学させますか", 120, 90 + 15 + 18, 2);
				}

				if (GameForm.ModeCaption == 201)
				{
					string s1 = MyFormBase.LT("退職金を <0>支払い", MyFormBase.YEN(GameForm.ZyuminKyuyo[GameForm.HumanZyumin[GameForm.HumanIndex]]));
					g.DrawString(s1, 120, 90 + 15, 2);
					g.DrawString(MyFormBase.LT("<0>を解雇します", GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanIndex])), 120, 90 + 15 + 18, 2);
				}

				if (GameForm.ModeCaption == 202)
				{
					g.DrawString(GameForm.SisterName[GameForm.SisterIndex] + "に", 120, 90 + 15, 2);
					g.DrawString("留学させますか", 120, 90 + 15 + 18, 2);
				}

				if (GameForm.ModeCaption == 203)
				{
					g.DrawString(GameForm.KenkyuName(GameForm.KenkyuMode, GameForm.KenkyuIndex), 120, 90 + 15, 2);
					g.DrawString("を行います", 120, 90 + 15 + 18, 2);
				}

				// Captions below 150 are plain notices with a single OK button. Captions from 150
				// up are questions with yes and no buttons.
				if (GameForm.ModeCaption < 150)
				{
					g.SetColor(175, 175, 255);
					g.FillRect(101, 155, 38, 14);
					g.SetColor(0, 0, 0);
					g.DrawString("了解", 120, 156, 2);
					surface.GameView.AddTouch(2);
				}
				else
				{
					g.SetColor(175, 175, 255);
					// The highlight moves 72 pixels per YesNoX step: 0 puts it under yes at x=59
					// and 1 under no at x=131. The two touch regions use consecutive values, one
					// per button.
					g.FillRect(59 + GameForm.YesNoX * 72, 154, 50, 16);
					surface.GameView.AddTouch(g, 3, 65, 155, 38, 14, 851968);
					surface.GameView.AddTouch(g, 3, 137, 155, 38, 14, 851969);
					g.SetColor(0, 0, 0);
					if (MyFormBase.Jp())
					{
						g.DrawString(" はい 　　　いいえ", 120, 156, 2);
					}
					else
					{
						g.DrawString("はい", 84, 156, 2);
						g.DrawString("いいえ", 156, 156, 2);
					}
				}
			}

			// From here sw no longer holds the girls' uniform count; it is the side margin width
			// used by the desk view.
			sw = view_.GetSideSoftWidth();
			int gameWidth = main.AppData.ClampMin(view_.GetGameWidth(), 240 + sw * 2);
			// s scales the 240-pixel layout to the width left after both side margins. With sw=20
			// and gameWidth=600, s=(600-40)/240≈2.33, and the desk view legend positions are
			// multiplied by it.
			float s = (float)(gameWidth - sw * 2) / 240;

			//机の上の描画
			if (GameForm.ModeForm == 16)
			{
				int sx;
				int sy;
				// The desk view draws in full-screen coordinates. It saves the current origin,
				// resets it to (0,0) and restores it at the end of the branch, so any early exit
				// from this branch would leave the origin moved.
				sx = g.GetOriginX();
				sy = g.GetOriginY();
				g.SetOrigin(0, 0);
				// The drag touch region has one of two sizes. On the check for a first touch of
				// kind 17 it spans 2000×2000 around the origin with an extra flag; otherwise it
				// matches the view size plus 23 pixels.
				if (view_.CheckFirstTouch(17))
				{
					surface.GameView.AddTouch(g, 17, -1000, -1000, 2000, 2000, 0, kairo.unity.surface.TouchOption.Drag(1, 1).Flag(40));
				}
				else
				{
					surface.GameView.AddTouch(g, 17, 0, 0, GameForm.VIEW_W, GameForm.VIEW_H + 23, 0, kairo.unity.surface.TouchOption.Drag(1, 1));
				}

				GameForm.G2 = GameForm.imgOff.GetGraphics();

				// ミニマップ
				int WX = 0;

				// WX is the minimap's left edge: half the game width plus MapMaxY*4 minus half the
				// combined width, minus 2. With gameWidth=240 and a 40×40 map, WX = 120+160-160-2
				// = 118.
				WX = gameWidth / 2 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2;

				int TMapY = view_.GetGameHeight() / 2 - 60;

				// The minimap image is built only once and cached in miniMap. Its tiles, and the
				// WX and TMapY positions captured by the delegate, reflect the map data and size
				// at creation. Later edits to MapData are not redrawn by this code unless miniMap
				// is reset to null.
				if (miniMap == null)
				{
					miniMap = kairo.unity.graphics.Offscreen.CreateOffscreen(delegate(kairo.unity.ui.Graphics g2) {
						for (int y = 0; y < GameForm.MapMaxY; y++)
						{
							for (int x = 0; x < GameForm.MapMaxX; x++)
							{
								int ts;
								// Each map cell becomes a 4×4 block whose packed colour comes from
								// ChipColor. The colour is split into red, green and blue by
								// shifting right 16, 8 and 0 bits.
								ts = GameForm.ChipColor[GameForm.MapData[x + GameForm.MapX][y + GameForm.MapY]];
								g2.SetColor(ts >> 16, ts >> 8, ts);
								g2.FillRect(WX + x * 4, TMapY + y * 4, 4, 4);
							}
						}
					}, null,delegate() {
						return new kairo.unity.ui.ImageLayout{
							width = GameForm.MapMaxX* 4 + GameForm.MapMaxY * 4 + sw * 2,
							height = (float)GameForm.MapMaxY* 4}; }, 0);
				}
				// Drawing is skipped while the offscreen has no image yet, so the first frames can
				// show the panel without the map.
				if (miniMap != null && !miniMap.IsEmpty)
				{
					g.DrawImage(miniMap.Image, 0, 22, 0, 25, view_.GetGameWidth(), view_.GetGameHeight() - 25);
				}

				//パネル
				g.SetColor(252, 240, 180);
				g.FillRect(0, view_.GetGameHeight() - 40, gameWidth, 40);
				g.SetColor(207, 158, 78);
				g.FillRect(1, view_.GetGameHeight() - 40 + 1, gameWidth - 2, 37);
				g.SetColor(112, 80, 52);
				g.FillRect(0, view_.GetGameHeight() - 40 - 1, gameWidth, 1);

				// 通行色
				for (t = 0; t < 6; t++)
				{
					g.SetColor(0, 0, 0);

					// Six legend swatches sit in a 3×2 grid, 52 scaled pixels apart horizontally
					// and 16 pixels apart vertically. Each one is a black 9×9 square with a 7×7
					// colour square inset by one pixel.
					g.FillRect((47 + 52 * (t % 3)) * s + sw + (MyFormBase.Jp() ? 0 : -10),
						view_.GetGameHeight() - 240 + 180 + 27 + 16 * (t / 3), 9, 9);
					if (t == 0)
					{
						g.SetColor(191, 191, 191);
					}
					if (t == 1)
					{
						g.SetColor(255, 255, 0);
					}
					if (t == 2)
					{
						g.SetColor(255, 0, 255);
					}
					if (t == 3)
					{
						g.SetColor(36, 219, 0);
					}
					if (t == 4)
					{
						g.SetColor(108, 175, 255);
					}
					if (t == 5)
					{
						g.SetColor(240, 98, 20);
					}

					g.FillRect((47 + 52 * (t % 3) + 1) * s + sw + (MyFormBase.Jp() ? 0 : -10),
						view_.GetGameHeight() - 240 + 180 + 27 + 16 * (t / 3) + 1, 7, 7);
				}

				//校舎名
				g.SetColor(157, 128, 95);
				// The school title is drawn twice, first in brown one pixel lower and then in
				// near-white, which gives a drop shadow.
				g.DrawString(MyFormBase.LT(GameForm.MapFieldName[GameForm.MapFieldIndex]) + " " + GameForm.SchoolName, gameWidth / 2, TMapY - 24 + 1, 2);
				g.SetColor(240, 240, 240);
				g.DrawString(MyFormBase.LT(GameForm.MapFieldName[GameForm.MapFieldIndex]) + " " + GameForm.SchoolName, gameWidth / 2, TMapY - 24, 2);

				//通行色の説明
				g.SetColor(250, 250, 250);

				g.DrawString(MyFormBase.LF("11,,+1"), "通路", 60 * s + sw + (MyFormBase.Jp() ? 0 : -10), view_.GetGameHeight() - 7 - 16 - 12);
				g.DrawString(MyFormBase.LF("11,,+1"), "森林", 60 * s + sw + (MyFormBase.Jp() ? 0 : -10), view_.GetGameHeight() - 7 - 12);

				g.DrawString(MyFormBase.LF("11,,+1"), "施設", 60 * s + sw + 52 * s + (MyFormBase.Jp() ? 0 : -10), view_.GetGameHeight() - 7 - 16 - 12);
				g.DrawString(MyFormBase.LF("11,,+1"), "池", 60 * s + sw + 52 * s + (MyFormBase.Jp() ? 0 : -10), view_.GetGameHeight() - 7 - 12);

				g.DrawString(MyFormBase.LF("11,,+1"), "教室", 60 * s + sw + 52 * s * 2 + (MyFormBase.Jp() ? 0 : -10), view_.GetGameHeight() - 7 - 16 - 12);
				g.DrawString(MyFormBase.LF("11,,+1"), "校門", 60 * s + sw + 52 * s * 2 + (MyFormBase.Jp() ? 0 : -10), view_.GetGameHeight() - 7 - 12);

				// The viewport rectangle is blue normally and red while touchBuildDrag_ is set.
				g.SetColor(113, 124, 255);
				if (touchBuildDrag_)
				{
					g.SetColor(255, 124, 113);
				}
				// Map coordinates are divided by 7 to land on the minimap. The viewport size is
				// the screen size at zoom scale_ (a percentage) divided by 7. For example, width
				// 240 at scale_=100 gives a 34-pixel wide frame.
				g.DrawRect(WX + GameForm.CameraX / 7, TMapY + GameForm.CameraY / 7, view_.GetGameWidth() * 100 / GameForm.scale_ / 7, view_.GetGameHeight() * 100 / GameForm.scale_ / 7);
				// Two zero-width rectangles form a small cross, 4 pixels high and 4 pixels wide,
				// at the pointer position.
				g.DrawRect(WX + GameForm.PointerX / 7, TMapY + GameForm.PointerY / 7 - 2, 0, 4);
				g.DrawRect(WX + GameForm.PointerX / 7 - 2, TMapY + GameForm.PointerY / 7, 4, 0);

				//位置キャラ
				GameForm.DrawHuman(g, (int)(9 * s + sw), view_.GetGameHeight() - 37, 0, GameForm.SeifukuKigae[0][0], 3 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
				GameForm.DrawHuman(g, (int)(216 * s + sw), view_.GetGameHeight() - 37, 35, GameForm.SeifukuKigae[1][0], 6 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
				g.SetOrigin(sx, sy);
			}

			if (GameForm.ModeForm == 17)
			{
				string[] SubMenu = { "課題挑戦", "特別授業", "学校情報" };

				// The three menu labels are drawn at TSubMenuX and TSubMenuY, with StatusY as the
				// selected entry.
				DrawMenu(g, SubMenu, TSubMenuX, TSubMenuY, GameForm.StatusY);
			}

			if (GameForm.ModeForm == 18)
			{
				//画面ウィンドウ
				GameForm.DrawWindow(g, 200, 132, 0, "ゲームデータ");
				// The save and screenshot screen has two rows 36 pixels apart. The selected row
				// gets a pink bar, a blinking cursor and a swapped icon, and the hint above
				// changes with it.
				GameForm.DrawHuman(g, 40, 75, 0, GameForm.SeifukuKigae[0][0], 3);
				GameForm.DrawHuman(g, 184, 75, 35, GameForm.SeifukuKigae[1][0], 6);

				//見本の白い囲み
				GameForm.DrawBox(g, 28, 94, 211, 177);

				g.SetColor(255, 207, 207);
				g.FillRect(36, 102 + 36 * GameForm.StatusY, 167, 32);

				g.DrawImage(GameForm.imgMain, 200 + GameForm.KeyAnimeT / 6 % 2, 102 + 36 * GameForm.StatusY + 10, 66, 0, 16, 10);

				g.DrawImage(GameForm.imgInterface2, 36, 102, 32, 0, 32, 32);
				g.DrawImage(GameForm.imgInterface2, 36, 102 + 36, 32, 32, 32, 32);

				if (GameForm.StatusY == 0)
				{
					g.DrawImage(GameForm.imgInterface2, 36, 102, 0, 0, 32, 32);
				}
				else
				{
					g.DrawImage(GameForm.imgInterface2, 36, 102 + 36, 0, 32, 32, 32);
				}

				if (GameForm.StatusY <= 0)
				{
					g.SetColor(60, 100, 200);
					g.DrawString("決定キーで保存", 120, 94 - 14, 2);
				}
				else
				{
					g.SetColor(60, 100, 200);
					g.DrawString("決定キーで撮影", 120, 94 - 14, 2);
				}
				g.SetColor(30, 30, 30);
				g.DrawString("ゲームを保存する", 36 + 44, 111);
				g.DrawString("画面を撮影する", 36 + 44, 148);
			}

			if (GameForm.ModeForm == 19)
			{
				// The third entry of this menu is added only when KentikuEnabled for the building
				// at KentikuPointIndex[80] equals 3. The menu therefore has two or three entries,
				// and StatusY must stay within that count.
				if (GameForm.KentikuEnabled[GameForm.KentikuPointIndex[80]] == 3)
				{
					string[] SubMenu = { "生徒会室", "ｱｲﾃﾑ制作", "部活動" };

					DrawMenu(g, SubMenu, TSubMenuX, TSubMenuY, GameForm.StatusY);
				}
				else
				{
					string[] SubMenu = { "生徒会室", "ｱｲﾃﾑ制作" };

					DrawMenu(g, SubMenu, TSubMenuX, TSubMenuY, GameForm.StatusY);
				}
			}

			if (GameForm.ModeForm == 33) // 学校リネーム
			{
				// errorFunc_ is updated step by step as this branch draws, so its value shows how
				// far drawing got.
				errorFunc_ = 30000;

				// TypeList is rebuilt every frame from the types whose TypeEnabled is at least 2.
				// TypeListMax becomes the number of selectable types, and TypeIndex is used as an
				// index into this list further down.
				GameForm.TypeListMax = 0;
				errorFunc_ = 30002;
				for (t = 0; t < GameForm.TypeMax; t++)
				{
					errorFunc_ = 30004;
					if (GameForm.TypeEnabled[t] >= 2)
					{
						errorFunc_ = 30006;
						GameForm.TypeList[GameForm.TypeListMax] = (sbyte)t;
						GameForm.TypeListMax++;
					}
					errorFunc_ = 30008;
				}

				errorFunc_ = 30009;
				//画面ウィンドウ
				GameForm.DrawWindow(g, 220, 170, 0, "新しい学校を建設");
				errorFunc_ = 30010;

				//見本だよ
				if (GameForm.FormPageNow == 0)
				{
					GameForm.DrawBox(g, 17, 74, 219, 183);

					errorFunc_ = 30020;
					g.SetColor(159, 189, 255);
					// The rows are 20 pixels apart (83, 103, 123, 143) and the highlight is drawn
					// only for the selected row. Every row's touch region is registered whether or
					// not it is selected, using values 131072 through 131076 for rows 0 to 4.
					if (GameForm.StatusY == 0)
					{
						//名前
						g.SetColor(60, 100, 200);
						g.DrawString("決定キーで名前変更", 120, 164, 2);
						g.SetColor(159, 189, 255);
						g.FillRect(138, 83, 64, 14);
						g.DrawImage(GameForm.imgMain, 209 + GameForm.KeyAnimeT / 6 % 2, 85, 66, 0, 16, 10);
					}
					surface.GameView.AddTouch(g, 3, 138, 83, 64, 14, 131072);

					errorFunc_ = 30030;
					if (GameForm.StatusY == 1)
					{
						//顔
						g.SetColor(60, 100, 200);
						g.DrawString("← → キーで顔を変更", 120, 164, 2);
						g.SetColor(159, 189, 255);
						g.FillRect(138, 103, 64, 14);
						g.DrawImage(GameForm.imgMain, 132 - GameForm.KeyAnimeT / 4 % 3, 105, 20, 0, 4, 8);
						g.DrawImage(GameForm.imgMain, 204 + GameForm.KeyAnimeT / 4 % 3, 105, 16, 0, 4, 8);
						g.DrawImage(GameForm.imgMain, 209 + GameForm.KeyAnimeT / 6 % 2, 105, 66, 0, 16, 10);
					}
					surface.GameView.AddTouch(g, 3, 138, 103, 64, 14, 131073);
					// The face, sex and type rows also get left (kind 28) and right (kind 27)
					// arrow regions. Their wide margins make them easier to hit than the 4-pixel
					// arrow images.
					surface.GameView.AddTouch(g, 28, 132 - GameForm.KeyAnimeT / 4 % 3, 105, 0, 8, 131073, kairo.unity.surface.TouchOption.Create().ExtendValues(65552).Margin(35, 25, 15, 15));
					surface.GameView.AddTouch(g, 27, 204 + GameForm.KeyAnimeT / 4 % 3, 105, 0, 8, 131073, kairo.unity.surface.TouchOption.Create().ExtendValues(65554).Margin(25, 35, 15, 15));

					errorFunc_ = 30040;
					if (GameForm.StatusY == 2)
					{
						//性別
						g.SetColor(60, 100, 200);
						g.DrawString("← → キーで性別変更", 120, 164, 2);
						g.SetColor(159, 189, 255);
						g.FillRect(138, 123, 64, 14);
						g.DrawImage(GameForm.imgMain, 132 - GameForm.KeyAnimeT / 4 % 3, 125, 20, 0, 4, 8);
						g.DrawImage(GameForm.imgMain, 204 + GameForm.KeyAnimeT / 4 % 3, 125, 16, 0, 4, 8);
						g.DrawImage(GameForm.imgMain, 209 + GameForm.KeyAnimeT / 6 % 2, 125, 66, 0, 16, 10);
					}
					surface.GameView.AddTouch(g, 3, 138, 123, 64, 14, 131074);
					surface.GameView.AddTouch(g, 28, 132 - GameForm.KeyAnimeT / 4 % 3, 125, 0, 8, 131074, kairo.unity.surface.TouchOption.Create().ExtendValues(65552).Margin(35, 25, 15, 15));
					surface.GameView.AddTouch(g, 27, 204 + GameForm.KeyAnimeT / 4 % 3, 125, 0, 8, 131074, kairo.unity.surface.TouchOption.Create().ExtendValues(65554).Margin(25, 35, 15, 15));

					if (GameForm.StatusY == 3)
					{
						//タイプ
						g.SetColor(60, 100, 200);
						g.DrawString("← → キーでタイプ変更", 120, 164, 2);
						g.SetColor(159, 189, 255);
						g.FillRect(138, 143, 64, 14);
						g.DrawImage(GameForm.imgMain, 132 - GameForm.KeyAnimeT / 4 % 3, 145, 20, 0, 4, 8);
						g.DrawImage(GameForm.imgMain, 204 + GameForm.KeyAnimeT / 4 % 3, 145, 16, 0, 4, 8);
						g.DrawImage(GameForm.imgMain, 209 + GameForm.KeyAnimeT / 6 % 2, 145, 66, 0, 16, 10);
					}
					surface.GameView.AddTouch(g, 3, 138, 143, 64, 14, 131075);
					surface.GameView.AddTouch(g, 28, 132 - GameForm.KeyAnimeT / 4 % 3, 145, 0, 8, 131075, kairo.unity.surface.TouchOption.Create().ExtendValues(65552).Margin(35, 25, 15, 15));
					surface.GameView.AddTouch(g, 27, 204 + GameForm.KeyAnimeT / 4 % 3, 145, 0, 8, 131075, kairo.unity.surface.TouchOption.Create().ExtendValues(65554).Margin(25, 35, 15, 15));

					if (GameForm.StatusY == 4)
					{
						g.SetColor(60, 100, 200);
						g.DrawString("決定キーでゲーム開始", 120, 164, 2);
						g.SetColor(159, 189, 255);
						g.FillRect(82, 186, 76, 14);
						g.DrawImage(GameForm.imgMain, 156 + GameForm.KeyAnimeT / 6 % 2, 188, 66, 0, 16, 10);
					}
					surface.GameView.AddTouch(g, 3, 82, 186, 76, 14, 131076);

					errorFunc_ = 30080;
					g.SetColor(60, 100, 200);
					g.DrawString("第一期生を一人だけ設定", 118, 68 - 9, 2);

					g.SetColor(60, 100, 200);
					g.DrawString("名前", 112 - (MyFormBase.Jp() ? 0 : 12), 84, 2);
					g.DrawString("顔", 112 - (MyFormBase.Jp() ? 0 : 12), 104, 2);
					g.DrawString("性別", 112 - (MyFormBase.Jp() ? 0 : 12), 124, 2);
					g.DrawString("ﾀｲﾌﾟ", 112 - (MyFormBase.Jp() ? 0 : 12), 144, 2);

					g.SetColor(30, 30, 30);
					g.DrawString(GameForm.ZyuminName[0], 170, 85, 2);
					g.DrawString(MyFormBase.LT("その <0>", GameForm.SetFaceIndex + 1), 170, 104, 2);
					if (GameForm.ZyuminSeibetu[0] == 0)
					{
						g.DrawString("男の子", 170, 124, 2);
					}
					else
					{
						g.DrawString("女の子", 170, 124, 2);
					}
					// The chosen type name is read through TypeList, so TypeIndex must be below
					// TypeListMax.
					g.DrawString(GameForm.TypeName[GameForm.TypeList[GameForm.TypeIndex]], 170, 144, 2);

					// This line writes game state during drawing. On every frame the page is
					// shown, it assigns the listed type to the resident at
					// HumanZyumin[HumanIndex].
					GameForm.ZyuminType[GameForm.HumanZyumin[GameForm.HumanIndex]] = GameForm.TypeList[GameForm.TypeIndex];

					GameForm.DrawHuman(g, 46, 114, GameForm.ZyuminFace[0], GameForm.ZyuminBody[0], 6 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
					GameForm.DrawFuki(g, 54, 94, 13);

					errorFunc_ = 30120;
					g.SetColor(30, 30, 30);
					g.DrawString("ゲーム開始", 120, 187, 2);
				} // 学校へ
				else if (GameForm.FormPageNow == 1)
				{
					g.DrawImage(GameForm.imgRoad[1], 28, 56, 108, 0, 108, 45);
					g.DrawImage(GameForm.imgYorokobi, 138, 56 + 15, 155, 32, 14, 28);
					g.DrawImage(GameForm.imgYorokobi, 118, 56 + 15, 155, 92, 14, 28);
					GameForm.DrawHuman(g, 28, 56 + 14, 65, 47, 3);

					GameForm.DrawBox(g, 17, 90, 219, 183);

					//スクロール位置がおかしい時の対策
					if (GameForm.StatusY != select_ - scrollValue_)
					{
						scrollValue_ = GameForm.FormY;
					}

					surface.GameView.AddTouch(g, 12, 219, 91, 3, 90, 262144, kairo.unity.surface.TouchOption.Create(new int[] { 1, 6, 131072 }));

					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LF(",+11"), "ｸﾘｱﾎﾟｲﾝﾄ", 212, 74, 4);

					// 説明
					if (GameForm.FormY + GameForm.StatusY < GameForm.ListMax)
					{
						g.SetColor(60, 100, 200);
						g.DrawString(GameForm.MapFieldMemo[GameForm.List[GameForm.FormY + GameForm.StatusY]], 120, 187, 2);
					}

					g.SetColor(159, 189, 255);
					// Rows use a 16-pixel pitch from y=97, and the highlight bar and cursor follow
					// StatusY.
					g.FillRect(24, 110 + 16 * GameForm.StatusY - 13, 189, 14);
					g.DrawImage(GameForm.imgMain, 211 + GameForm.KeyAnimeT / 6 % 2, 110 + 16 * GameForm.StatusY - 13 + 2, 66, 0, 16, 10);

					for (t = 0; t < 5; t++)
					{
						if (GameForm.FormY + t < GameForm.ListMax)
						{
							g.SetColor(30, 30, 30);
							g.DrawString(MyFormBase.LF("11,,+1"), (t + 1) + "." + MyFormBase.LT(GameForm.MapFieldName[GameForm.List[GameForm.FormY + t]]), 28, 110 + 16 * t - 12);

							// A clear value of 0 means the map has not been cleared and shows a
							// red label. Otherwise the value is formatted by JG and shown with
							// "P".
							if (GameForm.MapFieldClear[GameForm.List[GameForm.FormY + t]] == 0)
							{
								g.SetColor(255, 30, 30);
								g.DrawString(MyFormBase.LF("11,+3,+1"), "未ｸﾘｱ", 206, 110 + 16 * t - 12, 4);
							}
							else
							{
								g.SetColor(30, 30, 30);
								g.DrawString(GameForm.JG(GameForm.MapFieldClear[GameForm.List[GameForm.FormY + t]]) + "P ", 212, 110 + 16 * t - 12, 4);
							}

							// The | operator binds more loosely than +, so the value is 131072 |
							// (scrollValue_ + t). Each row's touch value therefore carries its
							// absolute list position.
							surface.GameView.AddTouch(g, 11, 24, 110 + 16 * t - 13 - 1, 189, 14, 131072 | scrollValue_ + t, kairo.unity.surface.TouchOption.Create(16).Margin(20, 20, 1, 1));
						}

						// In the trial build the loop stops after the first row and shows a note
						// naming only the top map.
						if (kairo.common.cfg.Config.TRIAL_VERSION)
						{
							g.SetColor(60, 100, 200);
							g.DrawString("このLite版では一番上の", 120, 130, 2);
							g.DrawString(MyFormBase.LT("｢<0>｣をお楽しみ頂けます", MyFormBase.LT(GameForm.MapFieldName[GameForm.List[GameForm.FormY + t]])), 120, 130 + 16, 2);
							break;
						}
					}
				}
				else if (GameForm.FormPageNow == 4)
				{
					errorFunc_ = 30300;

					GameForm.DrawBox(g, 17, 74, 219, 183);

					// The name and uniform page registers its own scroll region over the white
					// box.
					surface.GameView.AddTouch(g, 12, 219, 75, 3, 106, 1048576, kairo.unity.surface.TouchOption.Create(new int[] { 1, 1, 0 }));


					g.DrawImage(GameForm.imgMain, 28 - (MyFormBase.Jp() ? 0 : 6), 83 - (MyFormBase.Jp() ? 0 : 2), 38, 68, 19, 16);
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LF("10,,-2"), "学校名", 54 - (MyFormBase.Jp() ? 0 : 11), 85);
					surface.GameView.AddTouch(g, 3, 104, 84, 100, 14, 131072);

					g.SetColor(60, 100, 200);
					g.DrawString("学校名と制服を決めましょう", 120, 68 - 9, 2);

					// Rows are 0 for the name, 1 for the boys' uniform, 2 for the girls' uniform
					// and 3 for the next button. The hint text and highlight follow StatusY, and
					// StatusY values above 3 get the next-button hint with no highlight.
					if (GameForm.StatusY == 0)
					{
						g.DrawString("↑↓ｷｰで移動 決定で学校名変更", 120, 162, 2);
					}
					else if (GameForm.StatusY >= 1 && GameForm.StatusY <= 2)
					{
						g.DrawString("← → キーで制服を変更", 120, 162, 2);
					}
					else
					{
						g.DrawString("決定キーで次の画面へ", 120, 162, 2);
					}

					g.SetColor(60, 100, 200);
					g.DrawString("男子の制服", 120 - 36, 111);
					g.DrawString("女子の制服", 120 - 36, 137);
					GameForm.DrawHuman(g, 32, 115, 0, GameForm.SeifukuKigae[0][0], 6 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
					GameForm.DrawHuman(g, 54, 115, 35, GameForm.SeifukuKigae[1][0], 6 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);

					g.SetColor(159, 189, 255);
					if (GameForm.StatusY == 0)
					{
						g.FillRect(104 + (MyFormBase.Jp() ? 0 : 6), 84, 100, 14);
						g.DrawImage(GameForm.imgMain, 202 + GameForm.KeyAnimeT / 6 % 2 + (MyFormBase.Jp() ? 0 : 6), 86, 66, 0, 16, 10);
					}
					else if (GameForm.StatusY == 1)
					{
						g.FillRect(157, 109, 46, 14);
						g.DrawImage(GameForm.imgMain, 150 - GameForm.KeyAnimeT / 4 % 3, 112, 20, 0, 4, 8);
						g.DrawImage(GameForm.imgMain, 206 + GameForm.KeyAnimeT / 4 % 3, 112, 16, 0, 4, 8);
					}
					else if (GameForm.StatusY == 2)
					{
						g.FillRect(157, 135, 46, 14);
						g.DrawImage(GameForm.imgMain, 150 - GameForm.KeyAnimeT / 4 % 3, 138, 20, 0, 4, 8);
						g.DrawImage(GameForm.imgMain, 206 + GameForm.KeyAnimeT / 4 % 3, 138, 16, 0, 4, 8);
					}
					else if (GameForm.StatusY == 3)
					{
						g.FillRect(76, 186, 88, 14);
						g.DrawImage(GameForm.imgMain, 156 + GameForm.KeyAnimeT / 6 % 2, 188, 66, 0, 16, 10);
					}
					surface.GameView.AddTouch(g, 3, 157, 109, 46, 14, 131073);
					surface.GameView.AddTouch(g, 3, 157, 135, 46, 14, 131074);
					// The uniform rows get left and right arrow regions like the setup rows, but
					// these are created with option 4.
					surface.GameView.AddTouch(g, 28, 150 - GameForm.KeyAnimeT / 4 % 3, 112, 0, 8, 131073, kairo.unity.surface.TouchOption.Create(4).ExtendValues(65552).Margin(35, 25, 15, 15));
					surface.GameView.AddTouch(g, 27, 206 + GameForm.KeyAnimeT / 4 % 3, 112, 0, 8, 131073, kairo.unity.surface.TouchOption.Create(4).ExtendValues(65554).Margin(25, 35, 15, 15));
					surface.GameView.AddTouch(g, 28, 150 - GameForm.KeyAnimeT / 4 % 3, 138, 0, 8, 131074, kairo.unity.surface.TouchOption.Create(4).ExtendValues(65552).Margin(35, 25, 15, 15));
					surface.GameView.AddTouch(g, 27, 206 + GameForm.KeyAnimeT / 4 % 3, 138, 0, 8, 131074, kairo.unity.surface.TouchOption.Create(4).ExtendValues(65554).Margin(25, 35, 15, 15));

					errorFunc_ = 30400;
					g.SetColor(30, 30, 30);
					g.DrawString(GameForm.SchoolName + "", 154, 85, 2);
					g.SetColor(30, 30, 30);
					// Uniform numbers are shown counting from one, so SetSeifukuIndex 0 displays
					// as "その 1".
					g.DrawString(MyFormBase.LT("その <0>", (GameForm.SetSeifukuIndex[0] + 1)), 180, 110, 2);
					g.DrawString(MyFormBase.LT("その <0>", (GameForm.SetSeifukuIndex[1] + 1)), 180, 136, 2);

					g.SetColor(30, 30, 30);
					g.DrawString("次へ進む >>", 120, 187, 2);
					surface.GameView.AddTouch(g, 3, 76, 186, 88, 14, 131075);
				}
			}


			if (GameForm.ModeForm == 21)
			{
				//画面ウィンドウ
				GameForm.DrawWindow(g, 220, 170, 11, "卒業進路");
				//見本の白い囲み
				GameForm.DrawBox(g, 17, 85, 219, 195);

				// ListMax and List are rebuilt every frame from the dreams that have a nonzero
				// point value, an enabled level of at least 2 and a type of 1 or less. Other
				// screens sharing List and ListMax see this content afterwards.
				GameForm.ListMax = 0;
				for (t = 0; t < GameForm.DreamMax; t++)
				{
					if (GameForm.DreamPoint[t] != 0 && GameForm.DreamEnabled[t] >= 2 && GameForm.DreamSyurui[t] <= 1)
					{
						GameForm.List[GameForm.ListMax++] = t;
					}
				}

				//見本の白い囲み
				GameForm.DrawBox(g, 17, 85, 219, 195);


				//スクロール位置がおかしい時の対策
				if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_)
				{
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}

				surface.GameView.AddTouch(g, 12, 219, 86, 3, 107, 262144, kairo.unity.surface.TouchOption.Create(new int[] { GameForm.ListMax, 6 }));
				//進路一覧
				g.SetColor(60, 100, 200);
				g.DrawString(MyFormBase.LF("11,,+1"), "進路", 28, 70);
				g.DrawString(MyFormBase.LF("11,,+1"), "年収", 28 + 110, 70, 4);
				g.DrawString(MyFormBase.LF("11,,+1"), "志望", 28 + 148, 70, 4);
				g.DrawString(MyFormBase.LF("11,,+1"), "実績", 28 + 184, 70, 4);
				// hopefuls counts, for each dream, the active humans of type 0 whose HumanDream
				// points at it. HumanDream values must therefore be below DreamMax.
				int[] hopefuls = new int[GameForm.DreamMax];

				for (t = 0; t < GameForm.HumanMax; t++)
				{
					if (GameForm.HumanEnabled[t] > 0 && GameForm.HumanSyurui[t] == 0)
					{
						hopefuls[GameForm.HumanDream[t]]++;
					}
				}

				// Six rows are shown starting at FormY, matching the six rows passed to the scroll
				// touch option, and rows past ListMax are left blank.
				for (t = 0; t < 6; t++)
				{
					g.SetColor(30, 30, 30);
					if (GameForm.ListMax == 0)
					{
						g.DrawString("まだ卒業生はいません", 120, 94, 2);
					}

					if (GameForm.FormY + t < GameForm.ListMax)
					{
						g.SetColor(60, 100, 200);
						g.DrawString(MyFormBase.YEN("万", GameForm.DreamNenpo[GameForm.List[GameForm.FormY + t]]), 28 + 110, 106 + 16 * t - 12, 4);
						g.SetColor(30, 30, 30);
						g.DrawString(GameForm.DreamName[GameForm.List[GameForm.FormY + t]], 28, 106 + 16 * t - 12);
						g.DrawString(MyFormBase.LT("<0>人", hopefuls[GameForm.List[GameForm.FormY + t]]), 28 + 148, 106 + 16 * t - 12, 4);
						g.DrawString(MyFormBase.LT("<0>人", GameForm.DreamOB[GameForm.List[GameForm.FormY + t]]), 28 + 184, 106 + 16 * t - 12, 4);
					}
				}
				g.SetColor(60, 100, 200);
				g.DrawString("発見", 120 - 94, 198);
				g.DrawString("卒業生累計", 120 - 8, 198);

				g.SetColor(30, 30, 30);
				// The discovered count shown at the bottom is the filtered ListMax, not DreamMax.
				g.DrawString(MyFormBase.LT("<0>種類", GameForm.ListMax), 120 - 22, 198, 4);
				g.DrawString(MyFormBase.LT("<0>人", GameForm.SchoolSotugyoMax), 120 + 94, 198, 4);
			}
		}
	}
}
