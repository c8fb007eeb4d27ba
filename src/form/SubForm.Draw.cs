/*
 * Draws one SubForm per frame, choosing the layout from type_: message dialogs, menus, two test
 * lists, the manual, or the main in-game screen under TYPE_DEFAULT. Drawing and input are built
 * together: most drawn element registers its hit area through GameView.AddTouch in the same place,
 * so touch regions follow whatever was drawn this frame. Much of the layout comes from static
 * GameForm fields such as FormX, FormY, StatusX, StatusY, ModeMenu and ModeForm. The method also
 * writes state back, including scrollValue_, select_, TSubMenuX/TSubMenuY, GameForm.List, ListMax,
 * FormPageMax and the MenuTime and KeyAnimeT counters, so it is not a pure read of state.
 */
using System;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;
using CfgConfig = kairo.common.cfg.Config;
using Font = kairo.unity.ui.Font;
using GameView = surface.GameView;
using Graphics = kairo.unity.ui.Graphics;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Draws this sub-form with g for the current frame. It may draw nothing and return early.
		/// Its touch registrations and the counters it advances depend on it being called once per
		/// frame.
		/// </summary>
		private void _draw(Graphics g)
		{
            // A form that is waiting out a delay or hidden until it becomes active draws nothing
            // at all, so it registers no touch areas either.
            if (untilActiveHide_ || wait_ > 0)
            {
                return;
            }

            // A non-menu form that is not on top still draws behind the top form, but only when
            // the top form is another SubForm that is either a menu or of the same type_. Any
            // other top form hides it completely.
            if (!IsMenu() && !apdat_.IsTopForm(this))
            {
                FormBase tmp = formMan_.GetTopForm();
                // Id 4 is the only id accepted here. The cast below relies on it, because a form
                // with that id that is not a SubForm would throw InvalidCastException.
                if (tmp.GetId() != 4)
                {
                    return;
                }
                SubForm subFormS = (SubForm)tmp;

                if (!subFormS.IsMenu())
                {
                    if (subFormS.type_ != type_)
                    {
                        return;
                    }
                }
            }

            // The font is only used to measure button labels, so the highlight and touch widths
            // fit the widest label.
            Font font = g.GetFont();
			// Dialogs, the save form and no-menu dialogs share the message window. The save form
			// shows its buttons only once saveState_ is 2.
			if (type_ == TYPE_DIALOG || type_ == TYPE_SAVE || type_ == TYPE_NO_MYMENU)
			{
				// ウインドウ
				GameForm.DrawWindow(g, 200, 110, 0, "メッセージ");

				// 囲み枠
				GameForm.DrawBox(g, 26, 90, 213, 148);

				// テキスト
				TextLayout.Draw(g, text_, 26, 105, 187, 32, Graphics.GetColorOfRGB(6, 6, 6), 6, 34);

				// The save form hides its buttons while saving is in progress. All other dialog
				// types show them at once.
				if (type_ != TYPE_SAVE || saveState_ == 2)
				{
					// The widest label sets one shared width for every button, so all highlights
					// are the same size. Two pixels are added as padding.
					float wMax = 0;
					for (int i = 0; i < selectButtons_.Length; i++)
					{
						float ww = font.StringWidthF(selectButtons_[i]);
						if (wMax < ww)
						{
							wMax = ww;
						}
					}
					wMax += 2;
					for (int i = 0; i < selectButtons_.Length; i++)
					{
						// Buttons are spaced 65 pixels apart and centred on x = 120, with integer
						// division. For example, with 2 buttons, (2 - 1) * 65 / 2 = 32, so px is
						// 88 and 153. With 3 buttons, px is 55, 120 and 185.
						int px = 120 - (selectButtons_.Length - 1) * 65 / 2 + i * 65;
						if (i == select_)
						{
							g.SetColor(Graphics.GetColorOfRGB(254, 255, 71));
							// The yellow highlight is centred on px and is wMax + 18 wide, 9
							// pixels either side of the label's padded width. It is drawn before
							// the text so the label sits on top.
							g.FillRect(px - wMax / 2 - 5 - 4, 153, wMax + 10 + 8, 16);
						}

						g.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
						g.DrawString(selectButtons_[i], px, 155, 2);
                        // タッチ
                        if (selectButtons_.Length == 1)
                        {
                            // 選択肢が１つだけの場合は、候補のボタンでなくダイアログ全体を押下可能
                            GameView.AddTouch(2);
                        }
                        else
                        {
						    // The touch rectangle is narrower than the highlight (wMax + 10). The
						    // button index is ORed into 131072, which equals adding it for small
						    // indexes, so the handler receives which button was hit.
						    GameView.AddTouch(g, 2, (int)(px - wMax / 2 - 5), 154, (int)(wMax + 10), 14,
							    131072 | i);
                        }
					}
				}
			}
			else if (type_ == TYPE_MAIN_MENU)
			{
				// メニュー
				DrawMenu(g, 0);
			}
			else if (type_ == TYPE_SYSTEM_MENU)
			{
				// ゲーム周りメニュー
				DrawMenu(g, 1);
			}
			else if (type_ == TYPE_SAVE_MENU)
			{
				// 汎用セーブメニュー
				GameView.AddTouch(g, 4, -1000, -1000, 2000, 2000, 22);

				// The save menu uses a fixed three-item list. GameForm.StatusY picks the
				// highlighted row, and the full-screen touch registered just above covers taps
				// outside the items.
				string[] items = { "続きから", "最初から", "削除する" };
				DrawMenu(g, items, 150, 160, GameForm.StatusY);
			}
			else if (type_ == TYPE_TALK || type_ == TYPE_CONFIG)
			{
				// Talks and the settings form draw nothing here.
				return;
			}
			else if (type_ == TYPE_TEST)
			{
				// The counter advances once per draw of this form, so the drawn frame rate sets
				// the speed of anything that reads KeyAnimeT.
				GameForm.KeyAnimeT++;

				// リスト選択式
				GameForm.DrawWindow(g, 220, 170, 11, "ダイアログ " + (GameForm.FormX + 1));
				// Scroll arrows and their touch areas exist only while the form is active. (frame_
				// % 20) / 5 steps through 0..3, nudging each arrow outward by up to 3 pixels in a
				// repeating cycle.
				if (Active())
				{
					// スクロールボタン
                    GameView.AddTouch(g, 1, 34 - (frame_ % 20) / 5, 54, apdat_.resCom_.seb[0], 3, 16);
                    GameView.AddTouch(g, 1, 203 + (frame_ % 20) / 5, 54, apdat_.resCom_.seb[0], 1, 18);
                }
				// 項目が纏められている枠組み
				GameForm.DrawBox(g, 17, 85, 219, 195);

				// The highlight is filled before the row text is drawn, so the text stays readable
				// on top of it.
				g.SetColor(159, 189, 255);
				// The highlight row is StatusY rows below the first row, each 16 pixels tall,
				// taken from the same baseline as the row text.
				g.FillRect(24, 106 + 16 * GameForm.StatusY - 13, 189, 14);
				// select_ and scrollValue_ are kept in step with GameForm's cursor. For example,
				// FormY = 2 and StatusY = 3 give scrollValue_ = 2 and select_ = 5, the absolute
				// index of the highlighted row.
				if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_)
				{
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				// リスト
				g.SetColor(30, 30, 30);
				// At most six rows are visible, starting at list index FormY. Rows past ListMax
				// are neither drawn nor made touchable, so a short list leaves empty space.
				for (int i = 0; i < 6; i++)
				{
					if (GameForm.FormY + i < GameForm.ListMax)
					{
						// Text is drawn 12 pixels above the row baseline 106 + 16 * i, while the
						// highlight and touch start one pixel higher.
						g.DrawString("リスト " + GameForm.List[GameForm.FormY + i], 28, 106 + 16 * i - 12);
						// In the touch value, + binds tighter than |, so the ORed value is the
						// absolute row index scrollValue_ + i, not only the visible slot.
						GameView.AddTouch(g, 11, 24, 106 + 16 * i - 13 - 2, 189, 16,
							131072 | scrollValue_ + i, TouchOption.Create(16).Margin(20, 20, 0, 0));
					}
				}
				// The scrollbar touch strip is told the list length and the six visible rows, so
				// dragging it can map a position to a scroll offset.
				GameView.AddTouch(g, 12, 219, 86, 3, 107, 262144, TouchOption.Create(GameForm.ListMax, 6, 131072));
			}
			else if (type_ == TYPE_TEST2)
			{
				// As in TYPE_TEST, this counter drives the arrow wobble below (KeyAnimeT / 4 % 3,
				// a 0..2 pixel offset).
				GameForm.KeyAnimeT++;

				// 別のリスト選択式
				GameForm.DrawWindow(g, 220, 170, 11, "ダイアログ弐 " + (GameForm.FormX + 1));
				if (Active())
				{
					// スクロールボタン
                    GameView.AddTouch(g, 1, 34 - (frame_ % 20) / 5, 54, apdat_.resCom_.seb[0], 3, 16);
                    GameView.AddTouch(g, 1, 203 + (frame_ % 20) / 5, 54, apdat_.resCom_.seb[0], 1, 18);
                }
				// Same cursor resync as TYPE_TEST. It runs before either page is drawn, so both
				// layouts see the updated select_ and scrollValue_.
				if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_)
				{
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				// 項目が纏められている枠組み
				GameForm.DrawBox(g, 17, 85, 219, 195);

				// FormY acts as a page number here: page 0 shows a header and two adjustable
				// values, and any other page shows four fixed rows.
				if (GameForm.FormY == 0)
				{
					g.SetColor(159, 189, 255);
					g.FillRect(80, 120 + 16 * GameForm.StatusY - 1, 130, 14);
					if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_)
					{
						scrollValue_ = GameForm.FormY;
						select_ = GameForm.StatusY + scrollValue_;
					}
					g.SetColor(30, 30, 30);
					g.DrawString("最初の行", 150, 120, 2);
					// SetSeifukuIndex values are zero-based and shown one-based.
					g.DrawString("その " + (GameForm.SetSeifukuIndex[0] + 1), 150, 136, 2);
					g.DrawString("その " + (GameForm.SetSeifukuIndex[1] + 1), 150, 152, 2);
					g.SetColor(255, 128, 128);
					g.FillRect(100, 123, 20, 20);
					// The left and right adjusters on each row share the same row value (131073
					// for the first row, 131074 for the second) and differ in the value passed
					// through ExtendValues.
					GameView.AddTouch(g, 28, 100 - GameForm.KeyAnimeT / 4 % 3, 123, 20, 20, 131073,
						TouchOption.Create(4).ExtendValues(65552));
					GameView.AddTouch(g, 27, 180 + GameForm.KeyAnimeT / 4 % 3, 123, 60, 36, 131073,
						TouchOption.Create(4).ExtendValues(65554).Margin(10, 50, 0, 0));
					GameView.AddTouch(g, 28, 100 - GameForm.KeyAnimeT / 4 % 3, 139, 60, 36, 131074,
						TouchOption.Create(4).ExtendValues(65552).Margin(50, -10, 0, 0));
					GameView.AddTouch(g, 27, 180 + GameForm.KeyAnimeT / 4 % 3, 139, 60, 36, 131074,
						TouchOption.Create(4).ExtendValues(65554).Margin(10, 50, 0, 0));
				}
				else
				{
					g.SetColor(159, 189, 255);
					// Rows 0 and 1 sit at y = 90 and 106. Rows 2 and 3 use a base of 110, so
					// StatusY = 2 gives 110 + 32 - 1 = 141, matching the text at 142. This leaves
					// a visual gap between the two pairs.
					if (GameForm.StatusY <= 1)
					{
						g.FillRect(70, 90 + 16 * GameForm.StatusY - 1, 100, 14);
					}
					else
					{
						g.FillRect(70, 110 + 16 * GameForm.StatusY - 1, 100, 14);
					}
					g.SetColor(30, 30, 30);
					g.DrawString("二ページ 1", 120, 90, 2);
					g.DrawString("二ページ 2", 120, 106, 2);
					g.DrawString("二ページ 3", 120, 142, 2);
					g.DrawString("二ページ 4", 120, 158, 2);
					// Each row's touch value is 131072 ORed with scrollValue_ plus the row's
					// offset, the same absolute indexing as the TYPE_TEST list.
					GameView.AddTouch(g, 11, 24, 88, 189, 16, 131072 | scrollValue_,
						TouchOption.Create(16).Margin(20, 20, 0, 0));
					GameView.AddTouch(g, 2, 24, 104, 189, 16, 131072 | scrollValue_ + 1,
						TouchOption.Create(16).Margin(20, 20, 0, 0));
					GameView.AddTouch(g, 3, 24, 140, 189, 16, 131072 | scrollValue_ + 2,
						TouchOption.Create(16).Margin(20, 20, 0, 0));
					GameView.AddTouch(g, 3, 24, 156, 189, 16, 131072 | scrollValue_ + 3,
						TouchOption.Create(16));
				}
				// The scrollbar here is fixed at two pages with one visible at a time, matching
				// the two layouts above.
				GameView.AddTouch(g, 12, 219, 86, 3, 107, 262144, TouchOption.Create(2, 1, 131072));
			}
			else if (type_ == TYPE_MANUAL)
			{
				// ヘルプ
				apdat_.DrawWindow(g, 180, 180, 0, "遊び方 " + (page_ + 1) + "/" + apdat_.manualTexts_.Length);
				// The page arrows in the manual are images only. Paging is not driven by touch
				// areas registered here.
				apdat_.resCom_.seb[0].DrawFrame(g, 64 - (frame_ % 20) / 5, 37, apdat_.resCom_.img, 3, -1);
				apdat_.resCom_.seb[0].DrawFrame(g, 173 + (frame_ % 20) / 5, 37, apdat_.resCom_.img, 1, -1);

				apdat_.DrawBox(g, 37, 55, 203, 202);
				// The last page index is reserved for the "about" text. Every earlier page is
				// rendered from textLay_, which must already hold that page's layout.
				if (page_ == apdat_.manualTexts_.Length - 1)
				{
					// このゲームについて
					g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
					g.DrawString("このゲームについて", 120, 70, 2);
					g.DrawString("THE サンプル", 120, 162, 2);
					g.DrawString("for ミドリ広場", 120, 178, 2);
				}
				else
				{
					textLay_.Draw(g, 48, 70);
				}
			}
			else if (type_ == TYPE_DEFAULT)
			{
                // These defaults are overwritten before each status panel is drawn. stickLimit
                // holds a panel's left x and stickY its top y.
                int stickLimit = 6;
                int stickY = 24;
                // The caller's origin is saved and cleared so the side menu and status panels use
                // screen coordinates. It is restored before the map menus below, which draw
                // relative to it again.
                int offX = g.GetOriginX();
                int offY = g.GetOriginY();
                g.SetOrigin(0, 0);

                // The submenu anchor is reset every frame and set again only when the side menu is
                // drawn. With ModeMenu other than 1, the system menu opens from (0, 0).
                TSubMenuX = 0;
                TSubMenuY = 0;

                if (GameForm.ModeMenu == 1)
                {
                    // Linear filtering is turned off for the scaled menu art. It is switched back
                    // on below only when the saved setting save_.ints[3] is 1.
                    canvas_.SetLinearFilterEnable(false);
                    string[] menuNames = { "建築", "運営", "校内", "一覧", "ﾏｯﾌﾟ", "ｼｽﾃﾑ" };
                    // MenuTime[0] counts frames since the menu opened and stops at 3. Sizes are
                    // multiplied by MenuTime[0] / 3, so the frame grows over three frames: 1/3,
                    // then 2/3, then full size.
                    GameForm.MenuTime[0]++;
                    if (GameForm.MenuTime[0] > 3)
                    {
                        GameForm.MenuTime[0] = 3;
                    }
                    // sr is a percentage scale applied to the 100% art sizes. For example, a
                    // 20-pixel row becomes 20 * 130 / 100 = 26 pixels, and the 62-pixel frame
                    // width becomes 80.
                    int px = 4, py = 27, sr = 130;
                    g.SetColor(83, 54, 13);
                    g.DrawRect(px, py - 1, 62 * sr / 100 * GameForm.MenuTime[0] / 3, 122 * sr / 100 * GameForm.MenuTime[0] / 3);
                    g.SetColor(157, 101, 24);
                    g.DrawRect(px + 1, py, (61 * sr / 100 - 1) * GameForm.MenuTime[0] / 3, (119 * sr / 100 + 2) * GameForm.MenuTime[0] / 3);
                    GameView.AddTouch(4, 22, TouchOption.Create(2));
                    for (int i = 0; i < menuNames.Length; i++)
                    {
                        // Each row is two scaled pieces: a 56-wide body and a 6-wide end cap taken
                        // from x = 67 in the source image. Both are scaled by the opening
                        // animation.
                        g.DrawScaledImage(GameForm.imgMain, px + 1 * sr / 100, py + 20 * sr / 100 * i, 56 * sr / 100 * GameForm.MenuTime[0] / 3, 20 * sr / 100 * GameForm.MenuTime[0] / 3,
                            0, 10, 56 * GameForm.MenuTime[0] / 3, 20 * GameForm.MenuTime[0] / 3);
                        g.DrawScaledImage(GameForm.imgMain, px + 56 * sr / 100, py + 20 * sr / 100 * i, 6 * sr / 100 * GameForm.MenuTime[0] / 3, 20 * sr / 100 * GameForm.MenuTime[0] / 3, 
                            67, 10, 6 * GameForm.MenuTime[0] / 3, 20 * GameForm.MenuTime[0] / 3);
                        // The row touch areas ignore MenuTime, so rows can be tapped at their full
                        // size even while the frame is still growing. The row index is ORed into
                        // the value.
                        GameView.AddTouch(g, 8, px + 1 * sr / 100, py + 20 * sr / 100 * i, 56 * sr / 100, 20 * sr / 100, 786432 | i);
                    }

                    // サブメニューの座標移動
                    TSubMenuX = px + 60 * sr / 100 + 2;
                    // The submenu opens beside the selected row. For example, MenuSubY = 2 gives
                    // TSubMenuY = 27 + 26 * 2 = 79, and TSubMenuX = 4 + 78 + 2 = 84.
                    TSubMenuY = py + 20 * sr / 100 * GameForm.MenuSubY;

                    // 強調表示
                    g.SetColor(159, 189, 255);
                    // The selected row is overdrawn with the highlighted art from source y = 30 at
                    // full scale, covering the plain row drawn in the loop above.
                    g.DrawScaledImage(GameForm.imgMain, px + 1 * sr / 100, py + 20 * sr / 100 * GameForm.MenuSubY, 55 * sr / 100, 20 * sr / 100, 
                        0, 30, 55, 20);
                    g.DrawScaledImage(GameForm.imgMain, px + 56 * sr / 100, py + 20 * sr / 100 * GameForm.MenuSubY, 5 * sr / 100, 20 * sr / 100, 
                        67, 30, 5, 20);

                    // Icons and labels are drawn after the highlight so they appear on top of it.
                    // The selected row's label uses the light text colour.
                    for (int i = 0; i < menuNames.Length; i++)
                    {
                        g.DrawScaledImage(GameForm.imgMain, px + 4, py + 3 + 20 * sr / 100 * i, 19 * sr / 100, 16 * sr / 100, 
                            0 + 19 * i, 68, 19, 16);
                        if (GameForm.MenuSubY == i)
                        {
                            g.SetColor(242, 241, 239);
                        }
                        else
                        {
                            g.SetColor(60, 40, 10);
                        }
                        g.DrawString(LF("11,+12,,2"), menuNames[i], px + 4 + 23 - 18 + 6 + 13 + 13, py - 25 + 42 + 20 * sr / 100 * i - 12 + 3);
                        // A MenuNew flag of 1 adds the "new" badge beside that row's label.
                        if (GameForm.MenuNew[i] == 1)
                        {
                            //new icon
                            g.DrawImage(GameForm.imgMain, px + 23 - 18 - 3 + 4, py - 25 + 42 + 20 * sr / 100 * i - 11 + 7, 73, 157, 19, 10);
                        }
                    }

                    canvas_.SetLinearFilterEnable(apdat_.save_.ints[3] == 1);
                    // The cursor arrow and the status panels appear only when no other map form is
                    // open (ModeForm 0).
                    if (GameForm.ModeForm == 0)
                    {
                        // サブメニュー
                        g.DrawImage(GameForm.imgMain, px + 40 * sr / 100 + GameForm.KeyAnimeT / 6 % 2 + 17, py + 8 + 20 * sr / 100 * GameForm.MenuSubY, 
                            66, 0, 16, 10);

                        // 行事準備中
                        if (GameForm.ZyugyoZikkoIndex >= 0)
                        {
                            // The event panel sits 50 pixels above the bottom at x = 6. On screens
                            // 240 pixels tall or shorter it moves to x = 76.
                            stickLimit = 6;
                            stickY = view_.GetGameHeight() - 50;
                            if (view_.GetGameHeight() <= 240)
                            {
                                stickLimit = 76;
                            }
                            // Each fill is one pixel smaller than the last and inset, so the six
                            // layered rectangles form a bevelled border around a white centre.
                            g.SetColor(83, 54, 13);
                            g.FillRect(stickLimit, stickY, 75, 23);
                            g.SetColor(224, 222, 178);
                            g.FillRect(stickLimit, stickY, 74, 22);
                            g.SetColor(157, 101, 24);
                            g.FillRect(stickLimit + 1, stickY + 1, 73, 21);
                            g.SetColor(254, 252, 208);
                            g.FillRect(stickLimit + 1, stickY + 1, 72, 20);
                            g.SetColor(210, 136, 32);
                            g.FillRect(stickLimit + 2, stickY + 2, 70, 18);
                            g.SetColor(255, 255, 255);
                            g.FillRect(stickLimit + 2 + 1, stickY + 2 + 1, 68, 16);
                            g.DrawImage(GameForm.imgMain, stickLimit + 3 + 1, stickY + 3 + 1, 0, 52, 66, 15);
                            g.SetColor(51, 26, 89);
                            g.DrawString(LF("11,,+1"), "行事準備中", stickLimit + 8, stickY + 5 + 12 - 12);
                            GameForm.DrawHuman(g, stickLimit + 5, stickY - 27, GameForm.HumanFace[GameForm.ZyugyoZikkoHuman], GameForm.HumanBody(GameForm.ZyugyoZikkoHuman), 3);
                        }

                        // 部活動システム
                        int uY = 0;
                        // tmpBukatuIndex ends as the club of the last human that matches the test,
                        // scanning by index. Only that one club is named on the panel.
                        int tmpBukatuIndex = -1;
                        int bukCnt = 0;
                        for (int i = 0; i < GameForm.HumanMax; i++)
                        {
                            if (GameForm.HumanEnabled[i] > 0 && GameForm.HumanSyurui[i] == 0 && GameForm.HumanBukatu[i] > 0)
                            {
                                if (GameForm.HumanData[i][1] > 0 && GameForm.HumanData[i][4] == 2)
                                {
                                    tmpBukatuIndex = GameForm.HumanBukatu[i];
                                    bukCnt++;
                                }
                            }
                        }
                        // The status panels stack upward from the bottom right, each one 26 pixels
                        // above the last, using uY as the running offset. Their x keeps them 156
                        // pixels in from the right edge, not counting the side soft width.
                        if (tmpBukatuIndex > 0)
                        {
                            stickLimit = view_.GetGameWidth() - 156 - view_.GetSideSoftWidth();
                            stickY = view_.GetGameHeight() - 50 - uY;
                            g.SetColor(83, 54, 13);
                            g.FillRect(stickLimit, stickY, 151, 23);
                            g.SetColor(224, 222, 178);
                            g.FillRect(stickLimit, stickY, 150, 22);
                            g.SetColor(157, 101, 24);
                            g.FillRect(stickLimit + 1, stickY + 1, 149, 21);
                            g.SetColor(254, 252, 208);
                            g.FillRect(stickLimit + 1, stickY + 1, 148, 20);
                            g.SetColor(210, 136, 32);
                            g.FillRect(stickLimit + 2, stickY + 2, 146, 18);
                            g.SetColor(255, 255, 255);
                            g.FillRect(stickLimit + 2 + 1, stickY + 2 + 1, 144, 16);
                            g.DrawImage(GameForm.imgMain, stickLimit + 3 + 1, stickY + 3 + 1, 0, 52, 71, 15);
                            g.DrawImage(GameForm.imgMain, stickLimit + 3 + 71 + 1, stickY + 3 + 1, 0, 52, 72, 15);
                            // Club icons sit in a grid 10 icons wide with 20-pixel cells. For
                            // example, icon 23 comes from column 3, row 2, at source (60, 40).
                            g.DrawImage(GameForm.imgBill[16], stickLimit + 10 + 1 - 2, stickY + 5 + 12 - 17, 
                                20 * (GameForm.BukatuIcon[tmpBukatuIndex] % 10), 20 * (GameForm.BukatuIcon[tmpBukatuIndex] / 10), 
                                20, 20);
                            g.SetColor(51, 26, 89);
                            g.DrawString(LF("10,-2,+2"), LT("<0> 遠征中", LT(GameForm.BukatuName[tmpBukatuIndex])),
                                stickLimit + 10 + 1 + 20 + 4, stickY + 5 + 12 - 12);
                            uY += 26;
                        }
                        if (GameForm.ItemMakeNow > 0)
                        {
                            stickLimit = view_.GetGameWidth() - 156 - view_.GetSideSoftWidth();
                            stickY = view_.GetGameHeight() - 50 - uY;
                            g.SetColor(83, 54, 13);
                            g.FillRect(stickLimit, stickY, 151, 23);
                            g.SetColor(224, 222, 178);
                            g.FillRect(stickLimit, stickY, 150, 22);
                            g.SetColor(157, 101, 24);
                            g.FillRect(stickLimit + 1, stickY + 1, 149, 21);
                            g.SetColor(254, 252, 208);
                            g.FillRect(stickLimit + 1, stickY + 1, 148, 20);
                            g.SetColor(210, 136, 32);
                            g.FillRect(stickLimit + 2, stickY + 2, 146, 18);
                            g.SetColor(255, 255, 255);
                            g.FillRect(stickLimit + 2 + 1, stickY + 2 + 1, 144, 16);
                            g.DrawImage(GameForm.imgMain, stickLimit + 3 + 1, stickY + 3 + 1, 0, 52, 71, 15);
                            g.DrawImage(GameForm.imgMain, stickLimit + 3 + 71 + 1, stickY + 3 + 1, 0, 52, 72, 15);
                            g.SetColor(51, 26, 89);
                            g.DrawString(LF("11,-2,+1"), LT("<0>の制作", LT(GameForm.ItemName[GameForm.ItemMakeIndex])),
                                stickLimit + 10 + 1, stickY + 5 + 12 - 12);
                            // The progress figure uses integer percentage: ItemMakeNow = 37 of
                            // ItemMakeMax = 50 shows "74%". The last argument is the text anchor
                            // for the right-hand figure.
                            g.DrawString(LF("11,,+1"), GameForm.ItemMakeNow * 100 / GameForm.ItemMakeMax + "%", 
                                stickLimit + 140, stickY + 5 + 12 - 12, 4);
                            uY += 26;
                        }
                        if (GameForm.KenkyuNow > 0)
                        {
                            stickLimit = view_.GetGameWidth() - 156 - view_.GetSideSoftWidth();
                            stickY = view_.GetGameHeight() - 50 - uY;
                            g.SetColor(83, 54, 13);
                            g.FillRect(stickLimit, stickY, 151, 23);
                            g.SetColor(224, 222, 178);
                            g.FillRect(stickLimit, stickY, 150, 22);
                            g.SetColor(157, 101, 24);
                            g.FillRect(stickLimit + 1, stickY + 1, 149, 21);
                            g.SetColor(254, 252, 208);
                            g.FillRect(stickLimit + 1, stickY + 1, 148, 20);
                            g.SetColor(210, 136, 32);
                            g.FillRect(stickLimit + 2, stickY + 2, 146, 18);
                            g.SetColor(255, 255, 255);
                            g.FillRect(stickLimit + 2 + 1, stickY + 2 + 1, 144, 16);
                            g.DrawImage(GameForm.imgMain, stickLimit + 3 + 1, stickY + 3 + 1, 0, 52, 71, 15);
                            g.DrawImage(GameForm.imgMain, stickLimit + 3 + 71 + 1, stickY + 3 + 1, 0, 52, 72, 15);
                            g.SetColor(51, 26, 89);
                            g.DrawString(LF("11,-2,+1"), GameForm.KenkyuName(GameForm.KenkyuMode, GameForm.KenkyuIndex),
                                stickLimit + 10 + 1, stickY + 5 + 12 - 12);
                            // Research progress uses the same integer percentage as item making,
                            // anchored at stickLimit + 140.
                            g.DrawString(LF("11,+2,+1"), GameForm.KenkyuNow * 100 / GameForm.KenkyuMax + "%",
                                stickLimit + 140, stickY + 5 + 12 - 12, 4);
                            GameForm.DrawGariben(g, stickLimit + 112, stickY - 16, GameForm.FormTime / 3);
                            uY += 26;
                        }
                    }
                }
                // The caller's origin is restored, so the map menus below draw relative to it
                // again.
                g.SetOrigin(offX, offY);
                errorFunc_ = 10800;
                if (GameForm.ModeForm == 1)
                {
                    // マップ上モード
                    // 建物メニュー
                    int px = 50, py = 27, itx = 64, ity = 48;
                    // MenuTime[1] drives the building grid's opening animation in the same
                    // three-frame way as MenuTime[0], with its own counter.
                    GameForm.MenuTime[1]++;
                    if (GameForm.MenuTime[1] > 3)
                    {
                        GameForm.MenuTime[1] = 3;
                    }

                    // The limits for the three building points 70..72 are copied from
                    // SchoolClassMax each frame before the list is built, so the "remaining"
                    // figures below read current class limits.
                    for (int i = 0; i < 3; i++)
                    {
                        GameForm.KentikuBillMax[GameForm.KentikuPointIndex[70 + i]] = GameForm.SchoolClassMax[i];
                    }

                    // The list is rebuilt on every draw. It holds buildings with KentikuEnabled at
                    // least 3 in the current tab FormX. Mode 1 buildings are kept only while their
                    // count at their point is below the class limit for that point.
                    GameForm.ListMax = 0;
                    for (int i = 0; i < GameForm.KentikuMax; i++)
                    {
                        if (GameForm.KentikuEnabled[i] >= 3 && GameForm.KentikuFormX[i] == GameForm.FormX)
                        {
                            if (GameForm.KentikuMode[i] != 1
                                || (GameForm.KentikuMode[i] == 1 && GameForm.KaishaPListMax[GameForm.KentikuPoint[i]] < GameForm.SchoolClassMax[GameForm.KentikuPoint[i] - 70]))
                            {
                                GameForm.List[GameForm.ListMax++] = i;
                            }
                        }
                    }
                    GameForm.FormPageMax = 0;
                    // Pages scroll by one row of two items. For example, ListMax = 9 gives (9 - 6)
                    // / 2 + 1 = 2, ListMax = 10 gives 2, and ListMax = 7 gives 1.
                    if (GameForm.ListMax > 6)
                    {
                        GameForm.FormPageMax = (GameForm.ListMax - 6) / 2 + GameForm.ListMax % 2;
                    }

                    // Six cells form a 2 × 3 grid: i % 2 is the column (pitch 69) and i / 2 is the
                    // row (pitch 52). The list entry shown is List[FormPageNow * 2 + i].
                    for (int i = 0; i < 6; i++)
                    {
                        int alpha = 190;
                        // Only the cell background uses render mode 1 with 190 / 65. Mode 0 with
                        // 255 / 0 is set again before the borders, so later drawing is unaffected.
                        g.SetRenderMode(1, alpha, 255 - alpha);
                        g.SetColor(247, 247, 247); //背景
                        g.FillRect(px + 3 + (itx + 5) * (i % 2), py - 24 + 46 + 1 + (ity + 4) * (i / 2), 
                            (itx + 4) * GameForm.MenuTime[1] / 3, (ity + 3) * GameForm.MenuTime[1] / 3);

                        g.SetRenderMode(0, 255, 0);
                        g.SetColor(185, 119, 28);
                        g.DrawRect(px + 2 + (itx + 5) * (i % 2), py - 24 + 46 + (ity + 4) * (i / 2), 
                            (itx + 5) * GameForm.MenuTime[1] / 3, (ity + 5) * GameForm.MenuTime[1] / 3);
                        g.SetColor(210, 136, 32);
                        g.DrawRect(px + 3 + (itx + 5) * (i % 2), py - 24 + 47 + (ity + 4) * (i / 2), 
                            (itx + 3) * GameForm.MenuTime[1] / 3, (ity + 3) * GameForm.MenuTime[1] / 3);
                        g.SetColor(160, 131, 90); //濃い枠線
                        g.DrawRect(px + 4 + (itx + 5) * (i % 2), py - 24 + 48 + (ity + 4) * (i / 2), 
                            (itx + 1) * GameForm.MenuTime[1] / 3, (ity + 1) * GameForm.MenuTime[1] / 3);

                        // Filled cells get a touch with option 16, a clip and a picture. Empty
                        // cells still get a touch, with the default option. The touch value is the
                        // absolute item index scrollValue_ * 2 + i.
                        if (GameForm.ListMax > GameForm.FormPageNow * 2 + i)
                        {
                            GameView.AddTouch(g, 11, px + 3 + (itx + 5) * (i % 2), py - 24 + 46 + 1 + (ity + 4) * (i / 2), 
                                itx + 4, ity + 3, 131072 | scrollValue_ * 2 + i, TouchOption.Create(16).Margin(0, 0, 0, 0));
                            g.SetClip(px + 5 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2), 
                                itx * GameForm.MenuTime[1] / 3, ity * GameForm.MenuTime[1] / 3); //クリッピング
                            // A non-negative KentikuGraph draws the building sprite, shifted by
                            // its KentikuZX/ZY offset. Negative codes pick a fixed 60 × 29 strip,
                            // drawn 30 pixels above the cell bottom. Codes -12, -13 and -14 take
                            // source and size from KentikuShort and KentikuHX/HY. Any other code
                            // falls back to the name as text.
                            if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] >= 0)
                            {
                                GameForm.DrawBillSample(g, px + 5 + (itx + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    py - 24 + 49 + (ity + 4) * (i / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    GameForm.List[GameForm.FormPageNow * 2 + i]);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -1)
                            {
                                g.DrawImage(GameForm.imgRoad[0], px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - 30,
                                    0, 29, 60, 29);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -2)
                            {
                                g.DrawImage(GameForm.imgRoad[0], px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - 30,
                                    60, 116, 60, 29);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -3)
                            {
                                g.DrawImage(GameForm.imgRoad[1], px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - 30,
                                    60, 0, 60, 29);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -5)
                            {
                                g.DrawImage(GameForm.imgRoad[0], px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - 30,
                                    0, 116, 60, 29);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -6)
                            {
                                g.DrawImage(GameForm.imgRoad[3], px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - 30,
                                    0, 0, 60, 29);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -7)
                            {
                                g.DrawImage(GameForm.imgRoad[4], px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - 30,
                                    0, 0, 60, 29);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -8)
                            {
                                g.DrawImage(GameForm.imgRoad[0], px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - 30, 
                                    0, 29, 60, 29);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -9)
                            {
                                g.DrawImage(GameForm.imgSeason, px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - 30,
                                    60, 121, 60, 29);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -12)
                            {
                                g.DrawImage(GameForm.imgSeason, px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i]][0], GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i]][1],
                                    GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + i]], GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]]);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -13)
                            {
                                g.DrawImage(GameForm.imgBill[13], px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i]][0], GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i]][1],
                                    GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + i]], GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]]);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -14)
                            {
                                g.DrawImage(GameForm.imgSeasonB, px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i]][0], GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i]][1],
                                    GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + i]], GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]]);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -15)
                            {
                                g.DrawImage(GameForm.imgRoad[0], px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - 30,
                                    60, 29, 60, 29);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -17)
                            {
                                g.DrawImage(GameForm.imgRoad[0], px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 48 - 2 - 30,
                                    60, 116, 60, 29);
                            }
                            else
                            {
                                g.SetColor(21, 26, 59);
                                g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + i]], px + 6 + (itx + 5) * (i % 2) + 6,
                                    py - 24 + 48 + (ity + 4) * (i / 2) + 30 - 12);
                            }
                            // Points 70, 71 and 72 each get their own badge, from source rows 157,
                            // 168 and 179 (11 pixels apart).
                            if (GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i]] == 70)
                            {
                                g.DrawImage(GameForm.imgMain, px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 38 - 2, 43, 157, 29, 11);
                            }
                            if (GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i]] == 71)
                            {
                                g.DrawImage(GameForm.imgMain, px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 38 - 2, 43, 168, 29, 11);
                            }
                            if (GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i]] == 72)
                            {
                                g.DrawImage(GameForm.imgMain, px + 7 + (itx + 5) * (i % 2), py - 24 + 49 + (ity + 4) * (i / 2) + 38 - 2, 43, 179, 29, 11);
                            }
                            // A negative KentikuBillMax shows no limit. Otherwise the remaining
                            // count is the limit minus what is already placed; for example, a
                            // limit of 3 with 1 placed shows 2.
                            if (GameForm.KentikuBillMax[GameForm.List[GameForm.FormPageNow * 2 + i]] >= 0)
                            {
                                int remaining = GameForm.KentikuBillMax[GameForm.List[GameForm.FormPageNow * 2 + i]] - GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i]]];
                                GameForm.DrawYen(g, px + 7 + (itx + 5) * (i % 2) + 59, py - 24 + 49 + (ity + 4) * (i / 2) + 5 - 2, 
                                    remaining, 0, 1, 1);
                            }
                            // On tabs 1 and 2, a building with none placed at its point shows the
                            // same "new" badge used in the side menu.
                            if (GameForm.FormX >= 1 && GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i]]] == 0)
                            {
                                g.DrawImage(GameForm.imgMain, px + 6 + (itx + 5) * (i % 2), py + (ity + 4) * (i / 2) + 26, 
                                    73, 157, 19, 10);
                            }
                            // The clip is cleared before the next cell, so each cell clips only
                            // its own contents.
                            g.ClearClip();
                        }
                        else
                        {
                            GameView.AddTouch(g, 11, px + 3 + (itx + 5) * (i % 2), py - 24 + 46 + 1 + (ity + 4) * (i / 2),
                                itx + 4, ity + 3, 131072 | scrollValue_ * 2 + i, TouchOption.Create().Margin(0, 0, 0, 0));
                        }
                    }
                    // The outer frame scales with MenuTime[0], the side menu's counter, while the
                    // cells use MenuTime[1], so the two parts can open at different rates.
                    g.SetColor(58, 37, 6);
                    g.DrawRect(px - 1, py, (itx * 2 + 18 + 1 + 1) * GameForm.MenuTime[0] / 3, ((ity + 4) * 3 + 24 + 1) * GameForm.MenuTime[0] / 3);
                    g.SetColor(157, 101, 24);
                    g.DrawRect(px, py + 1, (itx * 2 + 18) * GameForm.MenuTime[0] / 3, ((ity + 4) * 3 + 24) * GameForm.MenuTime[0] / 3 - 1);
                    g.SetColor(219, 148, 49);
                    g.FillRect(px, py + 1, 1, ((ity + 4) * 3 + 24 + 1 - 2) * GameForm.MenuTime[0] / 3);
                    g.SetColor(185, 119, 28);
                    g.FillRect(px + 1, py + 1, 1, ((ity + 4) * 3 + 24 + 1 - 2) * GameForm.MenuTime[0] / 3);

                    // ページタブ
                    for (int i = 0; i < 3; i++)
                    {
                        g.DrawImage(GameForm.imgMain, px + 2 + 48 * i, py + 1, 
                            0, 10, 41 * GameForm.MenuTime[1] / 3, 20 * GameForm.MenuTime[1] / 3);
                        g.DrawImage(GameForm.imgMain, px + 2 + 41 + 48 * i, py + 1, 
                            68, 10, 5 * GameForm.MenuTime[1] / 3, 20 * GameForm.MenuTime[1] / 3);
                        // The tab index is ORed into 327680. The margins make each tab's touch
                        // area larger than its 45 × 20 image.
                        GameView.AddTouch(g, 3, px + 2 + 48 * i, py + 1, 45, 20, 327680 | i, TouchOption.Create().Margin(2, 2, 30, 0));

                        g.SetColor(157, 101, 24);
                        g.FillRect(px + 2 + 48 * i + 46, py + 1, 1, 20);
                        g.SetColor(219, 148, 49);
                        g.FillRect(px + 2 + 48 * i + 46 + 1, py + 1, 1, 20);
                    }
                    // The selected tab is redrawn from source y = 30 on top of the plain tab, at
                    // full size even while the tabs are still animating.
                    g.DrawImage(GameForm.imgMain, px + 2 + 48 * GameForm.FormX, py + 1, 0, 30, 41, 20);
                    g.DrawImage(GameForm.imgMain, px + 2 + 41 + 48 * GameForm.FormX, py + 1, 68, 30, 5, 20);

                    g.SetColor(58, 37, 6);
                    g.FillRect(px - 1, py + 1 + 20, (itx * 2 + 19 + 2) * GameForm.MenuTime[0] / 3, 2);
                    // タブ文字
                    g.SetColor(61, 40, 10);
                    // Each label starts dark and switches to the light colour only when its tab is
                    // FormX, matching the highlighted tab image.
                    if (GameForm.FormX == 0)
                    {
                        g.SetColor(242, 241, 239);
                    }
                    g.DrawString("環境", px + 13 + 11, py - 24 + 41 - 12, 2);
                    g.SetColor(61, 40, 10);
                    if (GameForm.FormX == 1)
                    {
                        g.SetColor(242, 241, 239);
                    }
                    g.DrawString("施設", px + 13 + 48 + 11, py - 24 + 41 - 12, 2);
                    g.SetColor(61, 40, 10);
                    if (GameForm.FormX == 2)
                    {
                        g.SetColor(242, 241, 239);
                    }
                    g.DrawString("特殊", px + 13 + 96 + 11, py - 24 + 41 - 12, 2);

                    // Tab arrows wobble with loopCounter_ and have wide margins, so they remain
                    // easy to hit near the grid edge.
                    GameView.AddTouch(g, 18, px - (loopCounter_ % 20) / 5, py + 10, apdat_.resCom_.seb[0], 3, 16,
                        TouchOption.Create().Margin(20, 5, 20, 5));
                    GameView.AddTouch(g, 18, px + 144 + (loopCounter_ % 20) / 5, py + 10, apdat_.resCom_.seb[0], 1, 18,
                        TouchOption.Create().Margin(5, 20, 20, 5));

                    // カーソル情報
                    offX = g.GetOriginX();
                    offY = g.GetOriginY();
                    g.SetOrigin(0, 0);
                    g.DrawScaledImage(GameForm.imgInterface, view_.GetSideSoftWidth(), view_.GetGameHeight() - 21, 
                        main.AppData.ClampMin(view_.GetGameWidth(), 240 + view_.GetSideSoftWidth() * 2) - view_.GetSideSoftWidth() * 2, 21 * GameForm.MenuTime[1] / 3,
                        0, 23, 240, 21 * GameForm.MenuTime[1] / 3);
                    g.SetColor(51, 26, 89);
                    // The cursor's item index is FormPageNow * 2 + StatusY * 2 + StatusX. Name and
                    // cost appear only when that index lies inside the current list.
                    if (GameForm.ListMax > GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX)
                    {
                        g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]],
                            view_.GetSideSoftWidth() + 8, view_.GetGameHeight() - 17 + 13 - 12);
                        g.DrawString(YEN(GameForm.KentikuHiyou[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]]),
                            view_.GetGameWidth() - view_.GetSideSoftWidth() - 8, view_.GetGameHeight() - 17 + 13 - 12, 4);
                    }
                    g.SetOrigin(offX, offY);

                    // スクロールバー
                    g.SetColor(185, 119, 28);
                    g.FillRect(px + (itx * 2 + 13), py - 24 + 46 + 1, 5, ity * 3 + 13);
                    g.SetColor(213, 162, 98);
                    g.FillRect(px + (itx * 2 + 13), py - 24 + 46 + 1, 4, ity * 3 + 13);
                    g.SetColor(117, 53, 28);
                    g.FillRect(px + (itx * 2 + 13), py - 24 + 46 + 2, 3, 1);
                    g.FillRect(px + (itx * 2 + 13) + 1, py - 24 + 46 + 2, 1, ity * 3 + 11);
                    g.FillRect(px + (itx * 2 + 13), py - 24 + 46 + 1 + (ity * 3 + 11), 3, 1);
                    g.SetColor(47, 35, 7);
                    // The thumb divides the 155-pixel track into FormPageMax + 1 slots. For
                    // example, FormPageMax = 2 gives a 51-pixel thumb, placed 51 pixels down on
                    // page 1.
                    g.FillRect(px + (itx * 2 + 13), py - 24 + 46 + 2 + GameForm.FormPageNow * (ity * 3 + 11) / (GameForm.FormPageMax + 1), 
                        3, (ity * 3 + 11) / (GameForm.FormPageMax + 1));
                    g.SetColor(255, 227, 165);
                    g.FillRect(px + (itx * 2 + 13) + 1, py - 24 + 46 + 2 + GameForm.FormPageNow * (ity * 3 + 11) / (GameForm.FormPageMax + 1) + 1,
                        1, (ity * 3 + 11) / (GameForm.FormPageMax + 1) - 2);
                    // Same resync as the list dialogs, but counted in rows of two: select_ becomes
                    // the absolute item index under the cursor.
                    if (GameForm.StatusY * 2 + GameForm.StatusX != select_ - scrollValue_ * 2 || GameForm.FormPageNow != scrollValue_)
                    {
                        scrollValue_ = GameForm.FormPageNow;
                        select_ = GameForm.StatusY * 2 + scrollValue_ * 2 + GameForm.StatusX;
                    }
                    // The scrollbar touch receives FormPageMax + 3 positions with 3 visible, which
                    // is consistent with a page step being one row.
                    GameView.AddTouch(g, 14, px + (itx * 2 + 13), py - 24 + 46 + 1, 3, ity * 3 + 13, 262144,
                        TouchOption.Create(GameForm.FormPageMax + 3, 3, 131072).Flag(2));

                    // 地上モードメニュー
                    if (GameForm.FormY == 0)
                    {
                        g.DrawImage(GameForm.imgMain, 
                            px + 2 + 40 + 45 * GameForm.FormX + GameForm.KeyAnimeT / 4 % 3, py - 24 + 20 + 12,
                            66, 0, 16, 10);
                    }
                    else
                    {
                        g.DrawImage(GameForm.imgMain,
                            px - 64 + 122 + 65 * GameForm.StatusX + GameForm.KeyAnimeT / 4 % 3, py - 24 + 80 + (ity + 4) * GameForm.StatusY,
                            66, 0, 16, 10);
                    }
                }
                if (GameForm.ModeForm == 6)
                {
                    // システムメニュー
                    string[] systemItems = { "セーブ", "設定変更", "遊び方", "ﾊｲｽｺｱ", "ｹﾞｰﾑ終了" };
                    int sr = 130;

                    // The menu is 3 + 5 * 26 = 133 pixels tall. If it would run past the bottom,
                    // it is moved up. For example, height 240 with TSubMenuY = 131 gives 240 - 133
                    // + 1 = 108.
                    if (TSubMenuY + (3 + systemItems.Length * 20 * sr / 100) > view_.GetGameHeight())
                    {
                        TSubMenuY = view_.GetGameHeight() - (3 + systemItems.Length * 20 * sr / 100) + 1;
                    }
                    DrawMenu(g, systemItems, TSubMenuX, TSubMenuY, GameForm.StatusY);
                }
                if (GameForm.ModeForm == 7)
                {
                    // 遊び方
                    GameForm.DrawWindow(g, 180, 180, 0, LT("遊び方") + " " + (GameForm.HelpX + 1) + "/" + 32);
                    GameForm.DrawBox(g, 37, 55, 203, 202);
                    g.DrawImage(GameForm.imgMain, 40 - GameForm.KeyAnimeT / 4 % 3, 35, 20, 0, 4, 8);
                    g.DrawImage(GameForm.imgMain, 196 + GameForm.KeyAnimeT / 4 % 3, 35, 16, 0, 4, 8);
                    // Page arrows are touchable, and a full-area touch is added as well. The page
                    // itself, HelpX, is read from GameForm rather than page_.
                    GameView.AddTouch(g, 1, 40 - GameForm.KeyAnimeT / 4 % 3, 38, apdat_.resCom_.seb[0], 3, 16);
                    GameView.AddTouch(g, 1, 196 + GameForm.KeyAnimeT / 4 % 3, 38, apdat_.resCom_.seb[0], 1, 18);
                    GameView.AddTouch(2, TouchOption.Create(2));
                    g.SetColor(0, 0, 60);
                    // Page 31 is the last of the 32 pages and shows the credits scene instead of
                    // help text.
                    if (GameForm.HelpX == 31)
                    {
                        // このゲームについて
                        g.DrawString("このゲームについて", 120, 67, 2);
                        int[] pertAr = { 0, 0, 3, 3, 4, 4, 4, 3, 3, 0, 0, 0, 3, 3, 4, 4, 4, 3, 3, 0, 0, 0, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 0 };
                        // One cycle lasts 46 steps of KeyAnimeT / 2. Steps 36..45 are clamped to
                        // the final entry, which is 0, so both figures stand still for the last
                        // ten steps before the cycle repeats.
                        int pt = GameForm.KeyAnimeT / 2 % 46;
                        if (pt >= pertAr.Length - 1)
                        {
                            pt = pertAr.Length - 1;
                        }
                        int cn = pertAr[pt];
                        int px = 45, py = 115;
                        // Frame 0 draws the plain human. Any other frame comes from imgYorokobi:
                        // the left figure uses column cn - 1 on row 0, and the right figure uses
                        // column cn + 3 on row 30.
                        if (cn == 0)
                        {
                            GameForm.DrawHuman(g, px, py, 0, 0, 3);
                        }
                        else
                        {
                            g.DrawImage(GameForm.imgYorokobi, px - 2, py - 1,
                                19 * (cn - 1), 0, 19, 30);
                        }
                        px = 179;
                        py = 115;
                        if (cn == 0)
                        {
                            GameForm.DrawHuman(g, px, py, 35, 1, 6);
                        }
                        else
                        {
                            g.DrawImage(GameForm.imgYorokobi, px - 1, py - 1,
                                19 * (cn + 3), 30, 19, 30);
                        }
                        g.DrawImage(GameForm.imgEvent[0], 66, 99, 108, 45, 108, 45);
                        GameForm.DrawHuman(g, 70, 115, 64, 43, 14);
                        GameForm.DrawHuman(g, 140, 115, 65, 47, 6);
                        // The " Lite" suffix is added only when the configuration's TRIAL_VERSION
                        // flag is set.
                        g.DrawString(LT("名門ポケット学院2") + (CfgConfig.TRIAL_VERSION ? " Lite" : String.Empty), 
                            120, 157, 2);
                        g.DrawString("(C)ミドリ工房", 120, 175, 2);
                    }
                    else
                    {
                        // Lines are consumed seven per page in order, so every entry, including
                        // the empty one, takes a slot. Inserting or removing a line shifts the
                        // text of every later page.
                        string[] helpLines =
                        {
							"\u3000このゲームは学校経営の",
							"シミュレーションゲームで",
							"す。 ",
							"\u3000教室を配置して生徒を成",
							"長させて、部活や恋愛で校",
							"内を盛上げ、名門校に育て",
							"あげましょう。",
							"▼ゲームの流れ",
							"\u3000教室や施設を配置して生",
							"徒を増やしていきます。",
							"\u3000生徒は成長して学力や能",
							"力を高めて、課題や就職に",
							"挑戦します。人気学校にな",
							"ると多くの生徒が来ます。",
							"▼生徒のパラメータ 1",
							"■頭脳",
							"\u3000学習能力が高く新しい",
							"施設も発見しやすい。",
							"■運動",
							"\u3000高いほど遠くの施設まで",
							"行くようになります。",
							"▼生徒のパラメータ 2",
							"■人気",
							"\u3000人とよく集まり恋愛関係",
							"に発展しやすいかも…",
							"■態度",
							"\u3000特別授業で学力が伸びや",
							"すい傾向があります。",
							"▼人の動き",
							"\u3000廊下や通路でつながった",
							"施設に歩いて行きます。",
							"\u3000生徒は運動能力によって",
							"行ける距離が決まってます",
							"が、先生はどこまでも歩い",
							"ていきます。  ",
							"▼校門の位置",
							"\u3000生徒や先生が登下校に使",
							"います。ゲームが進行する",
							"と校門を増設できます。",
							"\u3000人の移動ルートをよく観",
							"察して設置すると成長にも",
							"効果的です。",
							"▼試験について",
							"\u3000毎学期ごとに試験があり",
							"ます。試験は全学年共通で",
							"日ごろの勉強の成果が点数",
							"にまとめられます。",
							"\u3000学校の平均点は全国での",
							"順位として発表されます。",
							"▼施設のパラメータ",
							"\u3000生徒が施設に入ると能力",
							"が成長し、教員が入ると研",
							"究ﾎﾟｲﾝﾄ を手に入れること",
							"があります。   ",
							"\u3000相性の良い施設が近くに",
							"あると効果も倍増します。",
							"▼青春ポイント",
							"\u3000まわりの施設によって高",
							"くなり、オーラ発生や飼育",
							"が成功しやすくなります。",
							"\u3000相性の良い施設を建てた",
							"り森林や花壇があると手軽",
							"にアップします。",
							"▼部活動",
							"\u3000学校の施設によって数が",
							"増える場合があります。",
							"\u3000部室のまわりの施設や青",
							"春ﾎﾟｲﾝﾄが高いと 大会で上",
							"位に食い込み、アイテムを",
							"もらえることも。    ",
							"▼恋愛",
							"\u3000友達と親しいほど告白の",
							"可能性が高くなり、人気が",
							"高いほど成功率がアップ。",
							"\u3000恋人がいれば普段の研究",
							"ﾎﾟｲﾝﾄ発見や 部活動もうま",
							"くいきます。     ",
							"▼アイテム",
							"\u3000研究データを消費してア",
							"イテムを制作できます。",
							"\u3000直接進路指導したり、入",
							"部を勧められます。能力が",
							"上がった場合はじょじょに",
							"効果が薄れていきます。",
							"▼教材セット",
							"\u3000行事を無事に終えると釣",
							"りや写生の教材を手に入れ",
							"る場合があります。",
							"\u3000教材は更衣室で着替えた",
							"学生が利用します。",
							string.Empty,
                            "▼オーラについて",
                            "\u3000オーラが発生している間",
                            "は普段より能力が発揮され",
                            "ます。      ",
                            "\u3000異性と話していると興奮",
                            "して、うっかりオーラが出",
                            "てしまうこともあります。",
							"▼生徒の動き",
                            "\u3000授業を受けたあとは興味",
                            "のある施設に移動して学び",
                            "そして成長します。",
                            "\u3000教室の近くにある施設を",
                            "選びやすい傾向があるよう",
                            "です。       ",
                            "▼教員の役割",
                            "\u3000先生は学期の頭に授業を",
                            "行い、その後施設に入り研",
                            "究ポイントを見つけます。",
                            "\u3000職員室を開くと先生を変",
                            "更でき、ﾚﾍﾞﾙｱｯﾌﾟをするこ",
                            "とも出来ます。",
							"▼学科の課題とは",
                            "\u3000学校に用意された学科の",
                            "課題をクリアしていくと授",
                            "業料がアップします。",
                            "\u3000成功率は生徒の能力や学",
                            "力によって変化していきま",
                            "す。   ",
							"▼特別授業",
                            "\u3000教室を選ぶと生徒に実行",
                            "できます。",
                            "\u3000研究ポイントを消費して",
                            "特定の科目を高める効果が",
                            "あります。オーラが発生し",
                            "ていると効果も倍増です。",
							"▼研究ポイントとは",
                            "\u3000教員が施設に入ったり生",
                            "徒が集合すると文系､理系､",
                            "体育のポイントが手に入る",
                            "場合があります。  ",
                            "\u3000新しい施設の研究や特別",
                            "授業に利用できます。",
							"▼入学希望者",
                            "\u3000ニュースの記事に載ると",
                            "魅力的な学校として入学希",
                            "望者が増えます。",
                            "\u3000行事によって希望者の層",
                            "が変化していくこともあり",
                            "ます。   ",
							"▼生徒の増え方",
                            "\u3000各学年は最大 3クラスま",
                            "で増える場合があります。",
                            "\u3000平均学力や就職進学率が",
                            "高いことも大切です。転校",
                            "生からは特別に多くの入学",
                            "金を受け取れます。",
							"▼学校の規模",
                            "\u3000生徒数が増えたり人気ス",
                            "ポットが多くあると学校の",
                            "規模が拡大します。",
                            "\u3000特別授業や施設が増えた",
                            "り新しい進路が見つかりや",
                            "すくなります。",
							"▼進路の発見",
                            "\u3000生徒が施設に入ったり課",
                            "題に合格すると新しい進路",
                            "が発見されます。",
                            "\u3000合格率は能力によって変",
                            "化し年収が高い進路は難易",
                            "度も高い傾向があります。",
							"▼大切な『掲示板』",
                            "\u3000生徒会には掲示板を経由",
                            "して声が届きます。",
                            "\u3000掲示板のまわりの施設に",
                            "よって届く声が変わるため",
                            "できれば複数建てておくと",
                            "良いかもしれません。",
							"▼就職進学試験",
                            "\u3000 3年生だけが卒業前に挑",
                            "戦し卒業後の進路が確定し",
                            "ます。          ",
                            "\u3000予想合格率が低い場合は",
                            "あらかじめ進路指導をして",
                            "おくと良いでしょう。",
							"▼施設の配置について",
                            "\u3000何の施設をどこに配置す",
                            "るかは重要です。",
                            "\u3000配置する場所によって生",
                            "徒への影響が変わったり、",
                            "周りへ与える影響も変化し",
                            "ていきます。 ",
							"▼人気スポットとは",
                            "\u3000相性の良い施設を近くに",
                            "建てると発生します。",
                            "\u3000周囲にある施設を巻き込",
                            "み施設の効果が大幅にパワ",
                            "ーアップして生徒が成長し",
                            "やすくなります。",
							"▼招待状について",
                            "\u3000ゲームを進めていると生",
                            "徒の能力によってさまざま",
                            "なイベントからの招待状が",
                            "届くことがあります。",
                            "\u3000一定期間登校できません",
                            "が報酬が手に入ります。",
							"▼ゲームのコツ",
                            "\u3000最初は無理をせずに資金",
                            "や研究ポイントの使い道に",
                            "注意をしましょう。",
                            "\u3000生徒が増えてきたら施設",
                            "や教員を増やして特別授業",
                            "を行いましょう。",
							"▼エンディング",
                            "\u3000ゲームが 11年4月目にな",
                            "ると迎えます。ここまでの",
                            "最高資金とｸﾘｱﾎﾟｲﾝﾄはハイ",
                            "スコアに登録できます。",
                            "\u3000その後もずっとゲームは",
                            "続けることができます。",
							"▼その他",
                            "\u3000エンディング時のパラメ",
                            "ータの一部は次回プレイに",
                            "も引き継がれます。",
                            "\u3000ゲームを進めると秘密の",
                            "特別キャラが教員として登",
                            "場するかもしれません。"
                        };
                        // Page HelpX shows entries HelpX * 7 to HelpX * 7 + 6. For example, HelpX
                        // = 2 shows entries 14..20, at y = 67, 85, 103 and so on, 18 pixels apart.
                        for (int i = 0; i < 7; i++)
                        {
                            // Lines past the end of helpLines are skipped. A page with no lines at all
                            // shows a placeholder on its first line only.
                            if (helpLines.Length > GameForm.HelpX * 7 + i)
                            {
                                g.DrawString(helpLines[GameForm.HelpX * 7 + i], 48, 79 + 18 * i - 12);
                            }
                            else if (i == 0)
                            {
                                g.DrawString("遊び方空欄", 48, 79 + 18 * i - 12);
                            }
                        }
                    }
                }
                // These helpers run on every TYPE_DEFAULT draw, whatever ModeMenu or ModeForm is.
                // They draw after everything above and in this order, so their output can cover
                // what was drawn earlier.
                DrawSettingsAndPerson(g);
                DrawFacilityAndLists(g);
                DrawSchoolInfoAndSetup(g);
                DrawExamAndBudget(g);
                DrawHiringAndScenes(g);
                DrawResultsAndRecords(g);
                DrawPopups(g);
                DrawRankingAndDebug(g);
                DrawListSort(g);
			}
		}
	}
}
