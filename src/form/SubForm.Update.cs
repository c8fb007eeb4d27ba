/*
 * Draws the applicant-count panel and the pop-up menus, and runs the per-frame input and state
 * logic for the SubForm kinds, chosen by type_. DrawNinki reads GameForm's shared applicant tables
 * and its animation clock FormTime. DrawMenu grows its frame over GameForm.MenuSubTime frames and
 * registers one touch area per row. Update runs once per frame. After any wait_ countdown it
 * branches on type_: it moves cursors kept in GameForm, pushes child SubForms or dialogs held in
 * dialog_, reads their result_ on a later frame once they have popped, and pops itself when done.
 */
using System;
using System.IO;

using java.util;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.common.cfg;

namespace form
{
	using main;
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Tables are indexed [i % 4][i / 4]: the row is the category (ご近所, 文化系, 体育系, 進学派) and the
		/// column is boys (0) or girls (1). For example, i = 5 is 文化系 girls. TMode 1 is the change
		/// view, which also animates the per-cell change values.
		/// </summary>
		public void DrawNinki(Graphics g, int TMode)
		{
			int i, ninkihenka;
			short[][] ninkidat = JTool.MakeArray<short[][]>(new int[] { 5, 2 });

			GameForm.DrawBox(g, 17, 85, 219, 195);
			// サブフォームと戻るフォームとして登録
			surface.GameView.AddTouch(
				g,12, 219,86,3,107,
				1048576,
				kairo.unity.surface.TouchOption.Create(new int[]{1, 1, 0})
				);
			g.SetColor(60, 100, 200);
			if (TMode == 0)
			{
				g.DrawString("入学希望者", 32, 70);
			}
			else
			{
				g.DrawString("入学希望者の変化", 32, 70);
			}
			g.DrawString("合計", 148, 70);
			int sum = 0;

			// 合計を求める
			for (i = 0; i < 8; i++)
			{
				if (GameForm.FormUnload == 1 && TMode == 1)
				{
					// When FormUnload is 1 in change mode, the total already includes this year's
					// change, NinkiHenka, on top of SchoolNinki.
					sum += GameForm.SchoolNinki[i % 4][i / 4] + GameForm.NinkiHenka[i % 4][i / 4];
				}
				else
				{
					sum += GameForm.SchoolNinki[i % 4][i / 4];
				}
			}
			GameForm.DrawYen(g,208, 72, sum, 0, 1, 1);

			//全体%表示
			g.SetColor(60, 100, 200);
			g.DrawString("昨年からの全体の伸び", 32, 198);
			int per = 0;
			if (GameForm.SchoolKakoNinki > 0) {
				// Integer percent change against last year's total. Sum 330 over 300 gives 110 -
				// 100 = 10, and 270 gives -10. Because division truncates, 302 over 300 gives 0
				// and shows 同じ.
				per = (sum*100/GameForm.SchoolKakoNinki)-100;
			}
			// The sign picks the number style flag (0 or 1) and the icon cell at source x 213 or
			// 222.
			if (per > 0 && GameForm.SchoolKakoNinki > 0) {
				GameForm.DrawYen(g,198, 200, (sum*100/GameForm.SchoolKakoNinki)-100, 2, 1, 0);
				g.DrawImage(GameForm.imgMain, 199, 201, 213, 113, 9, 9);
			}
			else if (per < 0 && GameForm.SchoolKakoNinki > 0) {
				GameForm.DrawYen(g,198, 200, (sum*100/GameForm.SchoolKakoNinki)-100, 2, 1, 1);
				g.DrawImage(GameForm.imgMain, 199, 201, 222, 113, 9, 9);
			}
			else if (per == 0) {
				// per stays 0 when there is no previous total, so this branch shows the raw sum
				// instead of a percentage.
				if (GameForm.SchoolKakoNinki == 0) {	//完全に前年データなし
					GameForm.DrawYen(g,208, 200, sum, 2, 1, 0);
				}
				else {	//前年と同じ
					g.DrawString("同じ", 204, 198, 4);
				}
			}

			// Clips the two uniform sprites to a 19-pixel strip so only their upper part shows
			// beside the 男子 and 女子 labels.
			g.SetClip(0, 90, 240, 19);
			GameForm.DrawHuman(g, 82, 90, 0, GameForm.SeifukuKigae[0][0], 6);
			GameForm.DrawHuman(g, 150, 90, 35, GameForm.SeifukuKigae[1][0], 6);
			g.ClearClip();
			g.SetColor(60, 100, 200);
			g.DrawString("男子", 109, 95);
			g.SetColor(255, 100, 100);
			g.DrawString("女子", 177, 95);

			// 各学科
			g.SetColor(60, 100, 200);
			g.DrawString( LF(",-4"), "ご近所", 32, 116 );
			g.DrawString( LF(",-4"), "文化系", 32, 134 );
			g.DrawString( LF(",-4"), "体育系", 32, 152 );
			g.DrawString( LF(",-4"), "進学派", 32, 170 );

			ninkihenka = 0;
			for (i = 0; i < 8; i++)
			{
				int slide, sumnow = 0;

				// ニュース７月～９月の反映するかどうかの処理
				if (GameForm.FormTime <= 43)
				{
					// Up to FormTime 43, a non-zero change is shown as a signed number only during
					// frames 6 to 15 and 23 to 43.
					if (GameForm.NinkiHenka[i % 4][i / 4] != 0)
					{
						ninkihenka = 1;
						if ((GameForm.FormTime >= 6 && GameForm.FormTime <= 15) || (GameForm.FormTime >= 23 && GameForm.FormTime <= 43))
						{
							if (GameForm.NinkiHenka[i % 4][i / 4] > 0)
							{
								GameForm.DrawYen(g,98 + (i / 4) * 68, 128 + 18 * (i % 4) - 10, GameForm.NinkiHenka[i % 4][i / 4], 2, 1, 0);
							}
							else if (GameForm.NinkiHenka[i % 4][i / 4] < 0)
							{
								GameForm.DrawYen(g,98 + (i / 4) * 68, 128 + 18 * (i % 4) - 10, GameForm.NinkiHenka[i % 4][i / 4], 2, 1, 1);
							}
						}
					}
				}
				else
				{
					ninkihenka = 1;
					// After frame 43 the new total slides into its 12-pixel clipped row. A rise
					// starts 18 px below and moves up 1 px per frame, so at FormTime 50 slide is
					// 11 and it settles at 0 from frame 61. A fall mirrors this from 18 px above.
					// An unchanged cell does not move.
					slide = 0;
					g.SetClip(0, 128 + 18 * (i % 4) - 10, 240, 12);
					if (GameForm.NinkiHenka[i % 4][i / 4] > 0)
					{
						g.SetColor(30, 30, 255);
						slide = 18 - (GameForm.FormTime-43);
						if (slide < 0)
						{
							slide = 0;
						}
						GameForm.DrawYen(g,98 + (i / 4) * 68, 128 + 18 * (i % 4) - 10 + slide, GameForm.SchoolNinki[i % 4][i / 4] + GameForm.NinkiHenka[i % 4][i / 4], 0, 1, 0);
					}
					else if (GameForm.NinkiHenka[i % 4][i / 4] < 0)
					{
						g.SetColor(255, 30, 30);
						slide = -18 + (GameForm.FormTime-43);
						if (slide > 0)
						{
							slide = 0;
						}
						GameForm.DrawYen(g,98 + (i / 4) * 68, 128 + 18 * (i % 4) - 10 + slide, GameForm.SchoolNinki[i % 4][i / 4] + GameForm.NinkiHenka[i % 4][i / 4], 0, 1, 1);
					}
					else
					{
						GameForm.DrawYen(g,98 + (i / 4) * 68, 128 + 18 * (i % 4) - 10 + slide, GameForm.SchoolNinki[i % 4][i / 4] + GameForm.NinkiHenka[i % 4][i / 4], 0, 1, 1);
					}
					g.ClearClip();
				}
				// メーター表示
				if (GameForm.FormUnload == 1 && TMode == 1)
				{
					sumnow = GameForm.SchoolNinki[i % 4][i / 4] + GameForm.NinkiHenka[i % 4][i / 4];
				}
				else
				{
					sumnow = GameForm.SchoolNinki[i % 4][i / 4];
				}
				int len;
				// The meter length is piecewise, so large counts still fit: 150 gives 12 px, 400
				// gives 24 + 3 = 27, and 999 gives 30 + 8 = 38.
				if (sumnow < 300)
				{
					len = 24*sumnow/300;
				}
				else if (sumnow < 500)
				{
					len = 24 + 6*(sumnow-300)/200;
				}
				else
				{
					len = 30 + 8*(sumnow-500)/499;
				}
				// Keeps a tiny non-zero count visible. For example, 10 gives 24*10/300 = 0, which
				// is raised to 1 px.
				if (len == 0 && sumnow > 0)
				{
					len = 1;
				}
				if (len > 0)
				{
					// Two layered strips of width len, then a 1-px end piece at x + len.
					g.DrawImage(GameForm.imgMain, 101 + (i / 4) * 68, 128 + 18 * (i % 4) - 8, 131, 107, len, 8);
					g.DrawImage(GameForm.imgMain, 101 + (i / 4) * 68, 128 + 18 * (i % 4) - 8, 131, 115, len, 8);
					g.DrawImage(GameForm.imgMain, 101 + (i / 4) * 68 + len, 128 + 18 * (i % 4) - 8, 131, 107, 1, 8);
				}

				//予算
				if ( TMode == 1 && (18 - (GameForm.FormTime-43)) < -5 ) {
					// Only in change mode once FormTime passes 66 (18 - (FormTime - 43) < -5). The
					// height alternates between 0 and 3 every 8 frames, which makes the image
					// blink.
					g.DrawImage(GameForm.imgMain, 212, 206, 60, 0, 6, 3*((GameForm.FormTime/8)%2));
				}

			}

		}

		/// <summary>
		/// Forwards with TForm = -1.
		/// </summary>
		public void DrawMenu(Graphics g, string[] T_Menu, int tx, int ty, int TStatusY)
		{
			DrawMenu(g, T_Menu, tx, ty, TStatusY, -1);
		}

		public void DrawMenu(Graphics g, string[] T_Menu, int tx, int ty, int TStatusY, int TForm)
		{
			int menuHeight, i;
			int rowScale = 130;
			int cx = g.GetOriginX();
			int cy = g.GetOriginY();
			// Menu coordinates are absolute. The caller's origin and linear filtering are restored
			// at the end: the filter before the cursor arrow is drawn, and the origin last.
			g.SetOrigin(0, 0);
			bool origFilter = canvas_.IsLinearFilterEnable();
			canvas_.SetLinearFilterEnable(false);

			// MenuSubTime counts 1, 2, 3 and then stays at 3. Sizes are scaled by MenuSubTime/3,
			// so on the first frame the frame is one third of full size.
			if (GameForm.MenuSubTime <= 3)
			{
				GameForm.MenuSubTime++;
			}
			if (GameForm.MenuSubTime > 3)
			{
				GameForm.MenuSubTime = 3;
			}
			// rowScale is a percent scale for the 20-pixel row: each row is 20*130/100 = 26 pixels.
			// Example: 4 items -> 4*26 + 3 = 107.
			menuHeight = T_Menu.Length * 20 * rowScale / 100 + 3;
			g.SetColor(83, 54, 13);
			g.DrawRect(tx - 1, ty - 1, ((MyFormBase.Jp() ? 73 : 80) + 2) * GameForm.MenuSubTime / 3, menuHeight * GameForm.MenuSubTime / 3 - 1);
			g.SetColor(157, 101, 24);
			g.DrawRect(tx - 1 + 1, ty - 1 + 1, (MyFormBase.Jp() ? 73 : 80) * GameForm.MenuSubTime / 3, (menuHeight - 2) * GameForm.MenuSubTime / 3 - 1);
			// ﾒﾆｭｰの各選択肢
			for (i = 0; i < T_Menu.Length; i++)
			{
				g.DrawScaledImage(GameForm.imgMain, tx, ty + (20 * rowScale / 100) * i, (MyFormBase.Jp() ? 73 : 80) * GameForm.MenuSubTime / 3, 20 * rowScale / 100 * GameForm.MenuSubTime / 3, 0, 10, 73 * GameForm.MenuSubTime / 3, 20 * GameForm.MenuSubTime / 3);
				
				// Each row's touch code carries the row index in its low bits (131072 | i), so row
				// 2 reports 131074.
				surface.GameView.AddTouch(
					g, 9, tx, ty + (20 * rowScale / 100) * i, MyFormBase.Jp() ? 73 : 80, 20 * rowScale / 100,
					131072 | i
					);
			}
			g.DrawScaledImage(GameForm.imgMain, tx, ty + (20 * rowScale / 100) * TStatusY, (MyFormBase.Jp() ? 73 : 80) * GameForm.MenuSubTime / 3, 20 * rowScale / 100 * GameForm.MenuSubTime / 3, 0, 30, 73 * GameForm.MenuSubTime / 3, 20 * GameForm.MenuSubTime / 3);
			g.SetColor(23, 40, 91);
			for (i = 0; i < T_Menu.Length; i++)
			{
				if (TStatusY == i)
				{
					g.SetColor(242, 241, 239);
				}
				else
				{
					g.SetColor(60, 40, 10);
				}
				// The offsets reduce to ty + 26*i + 8. The selected row is drawn in the light
				// colour over the highlight image drawn above.
				g.DrawString(LF("11,-3,+1"), T_Menu[i], tx + 10, ty + 1 + (20 * rowScale / 100) * i + 12 + 4 - 12 + 3);
			}
			canvas_.SetLinearFilterEnable(origFilter);
			// x reduces to tx + width - 4, plus (KeyAnimeT / 3) % 2, which nudges the arrow 1 px
			// back and forth.
			g.DrawImage(GameForm.imgMain, tx - 52 + 120 - 73 + (MyFormBase.Jp() ? 73 : 80) + GameForm.KeyAnimeT / 3 % 2 + 1, ty + 1 + TStatusY * (20 * rowScale / 100) + 4, 66, 0, 16, 10);
			g.SetOrigin(cx, cy);
		}

		public override bool Finish()
		{
			base.Finish();
			return true;
		}

		public override bool Resume()
		{
			Log.Info("レジュームされました");
			return base.Resume();
		}

		bool _update(int frameCount)
		{
			return true;
		}

		public override bool Update()
		{

			base.Update();

			if (Config.DEBUG && canvas_.CheckKeyState(32)) {
				TDialogSkip = 1;
			}

			untilActiveHide_ = false;
			// While wait_ is positive, each frame only redraws and counts down. With wait_ = 3,
			// two frames return early and the third continues into normal handling.
			if (wait_ > 0)
			{
				formMan_.DrawAllForms();
				wait_--;
				if (wait_ > 0)
				{
					return true;
				}
			}

			// Wrapping at int.MaxValue returns the counter to 0 before the increment can overflow.
			loopCounter_ = (loopCounter_+1) % int.MaxValue;

			apdat_.resCom_.seb[1].Frame();
			apdat_.resCom_.seb[2].Frame();
			if (type_ == TYPE_DIALOG || type_ == TYPE_NO_MYMENU)
			{
				if (canvas_.CheckKeyRepeat(262144))
				{
					select_ = (select_+1)%selectButtons_.Length;
				}
				else if (canvas_.CheckKeyRepeat(65536))
				{
					// Adding Length before the modulo keeps the index non-negative: with two
					// buttons, 0 - 1 + 2 gives 1.
					select_ = (select_-1+selectButtons_.Length)%selectButtons_.Length;
				}
				else if (canvas_.CheckKeyPulse(1048576))
				{
					result_ = select_;
					// On a no-menu dialog choosing the first button also opens the site before the
					// form closes.
					if (type_ == TYPE_NO_MYMENU && result_ == 0)
					{
						Canvas.OpenBrowser(GameDefines.URL_SITE);
					}
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(3))
				{
					// Closes without setting result_, unlike the confirm key.
					return Pop();
				}
			}
			//確認処理
			else if (type_ == TYPE_TEST)
			{
				if (canvas_.CheckKeyRepeat(131072))
				{
					// The cursor is a 6-row window (StatusY 0 to 5) over a list scrolled by FormY.
					// Moving past the top of the window scrolls up a row.
					GameForm.StatusY--;
					if (GameForm.StatusY < 0)
					{
						GameForm.StatusY = 0;
						GameForm.FormY--;
						if (GameForm.FormY < 0)
						{
							GameForm.StatusY = 5;
							// Moving up from the very top jumps to the last page. With ListMax 10,
							// FormY becomes 4 and StatusY 5, selecting item 9.
							GameForm.FormY = GameForm.ListMax - 5 - 1;
							if (GameForm.FormY < 0)
							{
								GameForm.FormY = 0;
							}
						}
					}
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					GameForm.StatusY++;
					if (GameForm.StatusY > 5)
					{
						GameForm.StatusY = 5;
						GameForm.FormY++;
						// Moving down past the last item wraps to the first item.
						if (GameForm.FormY > GameForm.ListMax - 5 - 1)
						{
							GameForm.StatusY = 0;
							GameForm.FormY = 0;
						}
					}
				}
				if (canvas_.CheckKeyRepeat(262144))
				{
					// Left and right cycle FormX through 0, 1 and 2, and restart paging at page 0.
					GameForm.FormX++;
					if (GameForm.FormX > 2)
					{
						GameForm.FormX = 0;
					}
					GameForm.FormPageNow = 0;
				}
				if (canvas_.CheckKeyRepeat(65536))
				{
					GameForm.FormX--;
					if (GameForm.FormX < 0)
					{
						GameForm.FormX = 2;
					}
					GameForm.FormPageNow = 0;
				}
			}
			//制服の変更会議
			else if (type_ == TYPE_TEST2)
			{
				if (GameForm.FormY == 0)
				{
					if (canvas_.CheckKeyRepeat(131072))
					{
						GameForm.StatusY--;
						if (GameForm.StatusY < 0)
						{
							GameForm.StatusY = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(524288))
					{
						// Section FormY 0 has rows 0 to 2. Moving down from row 2 enters section 1
						// at row 0, and moving up from section 1 row 0 returns to row 2.
						GameForm.StatusY++;
						if (GameForm.StatusY > 2)
						{
							GameForm.StatusY = 0;
							GameForm.FormY++;
						}
					}
					if (GameForm.StatusY == 1)
					{
						if (canvas_.CheckKeyRepeat(262144))
						{
							// Rows 1 and 2 of section 0 step the two SetSeifukuIndex entries with
							// left and right.
							GameForm.SetSeifukuIndex[0]++;
						}
						if (canvas_.CheckKeyRepeat(65536))
						{
							GameForm.SetSeifukuIndex[0]--;
						}
					}
					if (GameForm.StatusY == 2)
					{
						if (canvas_.CheckKeyRepeat(262144))
						{
							GameForm.SetSeifukuIndex[1]++;
						}
						if (canvas_.CheckKeyRepeat(65536))
						{
							GameForm.SetSeifukuIndex[1]--;
						}
					}
				}
				else if (GameForm.FormY == 1)
				{
					if (canvas_.CheckKeyRepeat(131072))
					{
						GameForm.StatusY--;
						if (GameForm.StatusY < 0)
						{
							GameForm.StatusY = 2;
							GameForm.FormY--;
						}
					}
					if (canvas_.CheckKeyRepeat(524288))
					{
						GameForm.StatusY++;
						if (GameForm.StatusY > 3)
						{
							GameForm.StatusY = 3;
						}
					}
				}
				// Either key pops. The result is not returned, so the soft labels below are still
				// set on this frame.
				if (canvas_.CheckKeyPulse(4194304))
				{
					Pop();
				}
				if (canvas_.CheckKeyPulse(1048576))
				{
					Pop();
				}
				SetSoftLabel("ｿﾌﾄ1", "ｿﾌﾄ2", null, null);
				canvas_.UpdateSoftLabel();
			}
			//敵スカウト
			else if (type_ == TYPE_MAIN_MENU)
			{
				if (dialog_ != null)
				{
					// Reads the result of a dialog pushed on an earlier frame, once control is
					// back here. A result of -1 closes all menu forms.
					int result = dialog_.result_;
					dialog_ = null;
					if (result == -1)
					{
						return apdat_.RemoveAllMenuForms();
					}
				}
				int[] chosen = FrameMenu();
				if (chosen != null)
				{
					int select = chosen[0];
					int v = chosen[1];
					if (select == MENU_SYSTEM)
					{
						// The system menu opens beside this menu, 19 px lower per row of select_.
						return Push(new SubForm(TYPE_SYSTEM_MENU, x_ + 64, y_ + 19 * select_ + 1));
					}
					return apdat_.RemoveAllMenuForms();
				}
				if (apdat_.IsPushSoftLabel(7))
				{
					return Push(new SubForm(TYPE_SAVE));
				}
			}
			// Subメニュー
			else if (type_ == TYPE_SYSTEM_MENU)
			{
				if (dialog_ != null)
				{
					// Only the first button (result 0) acts. Dialog id 99 opens the site and
					// leaves the menu up, while any other confirmed dialog, here the exit dialog,
					// closes all forms.
					if (dialog_.result_ == 0)
					{
						if (dialog_.dialogId_ == 99)
						{
							dialog_ = null;
							Canvas.OpenBrowser(GameDefines.URL_SITE);
						}
						else
						{
							return formMan_.RemoveAllForms();
						}
					}
					dialog_ = null;
				}
				int[] chosen = FrameMenu();
				if (chosen != null)
				{
					int select = chosen[0];
					int v = chosen[1];
					if (select == MENU_SAVE)
					{
						Push(new SubForm(TYPE_SAVE));
					}
					else if (select == MENU_CONFIG)
					{
						Push(new SubForm(TYPE_CONFIG));
					}
					else if (select == MENU_TUTORIAL)
					{
						Push(new SubForm(TYPE_MANUAL));
					}
					else if (select == MENU_EXIT)
					{
						// When B_NeedCallSDKQuit is set, the SDK handles quitting and no
						// confirmation dialog is shown.
						if (GameDefines.B_NeedCallSDKQuit)
						{
							TalkingDataGA.DoSDKCallQuit();
							return true;
						}
						dialog_ = MakeDialog("ゲームを終了します", BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
					// Reached after the save, config and tutorial pushes too, so those paths also
					// return RemoveAllMenuForms's result.
					return apdat_.RemoveAllMenuForms();
				}
				if (apdat_.IsPushSoftLabel(11))
				{
					// The leading text is added only when APPLI_TYPE is 0. Id 99 routes the
					// confirmation to the site-opening branch above.
					dialog_ = MakeDialog(((Config.APPLI_TYPE == 0) ? LT("ゲームを終了して") : string.Empty) + LT("カイロパークへ接続します"), BUTTONSTR_HAI_IIE);
					dialog_.dialogId_ = 99;
					return Push(dialog_);
				}
			}
			// セーブメニュー
			else if (type_ == TYPE_SAVE_MENU)
			{
				// Redraws every frame, and this branch always returns true on its own.
				formMan_.DrawAllForms();
				if (dialog_ != null)
				{
					if (dialog_.result_ == 0)
					{
						return Pop();
					}
					dialog_ = null;
				}
				if (canvas_.CheckKeyRepeat(131072))
				{
					GameForm.StatusY--;
					if (GameForm.StatusY < 0)
					{
						GameForm.StatusY = 2;
					}
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					GameForm.StatusY++;
					if (GameForm.StatusY > 2)
					{
						GameForm.StatusY = 0;
					}
				}

				// Cancel reports -1. Row 0 pops at once with 0. Rows 1 and 2 store their result_
				// first and then ask for confirmation, and the form pops with that stored value
				// only when the dialog returns 0.
				if (canvas_.CheckKeyPulse(4194304))
				{
					result_ = -1;
					return Pop();
				}
				if (canvas_.CheckKeyPulse(1048576))
				{
					if (GameForm.StatusY == 0)
					{
						result_ = 0;
						return Pop();
					}
					if (GameForm.StatusY == 1)
					{
						result_ = 1;
						dialog_ = MakeDialog(LT("今のセーブデータに") + "\n" + LT("上書きされます"), BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
					if (GameForm.StatusY == 2)
					{
						result_ = 2;
						dialog_ = MakeDialog(StringUtil.Replace(LT("今のセーブデータは|消えてしまいます"), "|", "\n"), BUTTONSTR_HAI_IIE, 1);
						return Push(dialog_);
					}
				}
				return true;
			}
			// ゲームセーブ確認
			else if (type_ == TYPE_SAVE)
			{
				// Three states: the first Update only advances, the second saves, and the third
				// waits for a key.
				if (saveState_ == 0)
				{
					saveState_ = 1;
				}
				else if (saveState_ == 1)
				{
					try
					{
						apdat_.SaveGame();
						text_ = "ゲームセーブ完了";
					}
					catch (Exception ex)
					{
						if (Config.PRINT)
						{
							Log.Info(ex);
						}
						// The exception's text is appended to the failure message.
						text_ = "セーブに失敗しました" + ex;
					}
					saveState_ = 2;
				}
				else if (saveState_ == 2 && apdat_.IsPushSoftLabel(3, 1048576))
				{
					// Closes on soft label 3 or on key 1048576.
					return Pop();
				}
			}
			//シーン表示
			else if (type_ == TYPE_DEFAULT)
			{
				// In MainMode 5 BGM 9 is started unless sound[1] reports state 2. ModeForm 33
				// leaves the music unchanged.
				if (GameForm.MainMode == 5)
				{
					if (apdat_.resSound_.sound[1].GetState() != 2)
					{
						apdat_.PlayBgm(9);
					}
				}
				else if (GameForm.ModeForm != 33)
				{
					apdat_.PlayBgm(GameForm.SoundBGM);
				}
				// カーソル同時押しの判定
				int keyPushCount = 0;
				// Counts held direction keys. More than one clears the key buffer, except in
				// ModeForm 16.
				if (canvas_.CheckKeyState(131072))
				{
					keyPushCount++;
				}
				if (canvas_.CheckKeyState(524288))
				{
					keyPushCount++;
				}
				if (canvas_.CheckKeyState(65536))
				{
					keyPushCount++;
				}
				if (canvas_.CheckKeyState(262144))
				{
					keyPushCount++;
				}
				if (keyPushCount > 1 && GameForm.ModeForm != 16)
				{
					canvas_.ClearKeyBuffer();
				}
				Update1();
				Update2();
				GameForm.SoftKeyChange();
				SetSoftLabel(GameForm.SoftLabelTemp1, GameForm.SoftLabelTemp2, null, null);
				canvas_.UpdateSoftLabel();
				int TLoopCount = 1;
				// In debug builds key 16 runs MainProcess 20 times per frame, and 400 times if key
				// 32 is also held.
				if (Config.DEBUG && canvas_.CheckKeyState(16))
				{
					// 連打動作
					GameForm.ModeFormZenkai = -1;
					TLoopCount = 20;
					// さらに高速で
					if (canvas_.CheckKeyState(32))
					{
						TLoopCount = 400;
					}
				}
				for (int loop = 0; loop < TLoopCount; loop = loop + 1)
				{
					// 1フレーム分の処理実行
					MainProcess();
				}
				// Redraws every form only when ModeForm changes from the value seen on the
				// previous frame.
				if (ZenkaiForm != GameForm.ModeForm)
				{
					formMan_.DrawAllForms();
					ZenkaiForm = GameForm.ModeForm;
				}

				// メインプロセスがフォーム閉じたら、とりあえずこのダイアログも閉じる
				if (GameForm.ModeForm == 0 && GameForm.ModeMenu == 0)
				{
					// Blanks the soft labels before closing, once the main process has left
					// ModeForm and ModeMenu both at 0.
					GameForm.SoftLabelTemp1 = " ";
					GameForm.SoftLabelTemp2 = " ";
					Pop();
				}
			}
			// 会議中画像更新
			else if (type_ == TYPE_WAIT)
			{
				// value1_ counts frames. Starting at 30, the form pops on the 30th Update.
				value1_--;
				if (value1_ <= 0)
				{
					return Pop();
				}
			}
			return true;
		}
	}
}
