/*
 * Draws one frame of the sub-form screen chosen by GameForm.ModeForm: mode 28 (a hiring
 * candidate), 30 (a paged lesson list), 31 and 37 (scrolling lists), 32 (a confirm page and a
 * completion page), 34 (an animated event scene with captions and result panels) and 35 (a paged
 * text page). Most data comes from static GameForm fields. A few fields are written back as the
 * frame is drawn: ZyuminIndex, FormTime2, HumanIndex, scrollValue_, select_ and errorFunc_. Each
 * screen draws its window and box first and then its content. It registers its tap areas through
 * surface.GameView.AddTouch, and row taps are encoded as 0x020000 with a row or item index in the
 * low bits. The mode checks are separate ifs on one value, so at most one screen is drawn per
 * call.
 */
using System;

using kairo;
using kairo.unity;
using kairo.unity.ui;
using kairo.unity.surface;

namespace form
{

    public partial class SubForm
    : MyFormBase
    {

		/// <summary>
		/// The locals i, j, k, l, x, y and a are scratch values reused across every screen, so none
		/// of them carries meaning from one block to the next. myFont is fetched once and used only
		/// to measure line widths when the mode 34 text is left-aligned.
		/// </summary>
		private void DrawHiringAndScenes(Graphics g){
			String plusStr;
			int i, j, k, l, x, y, a;
			Font myFont = g.GetFont(null);
			// The candidate shown is List[StatusX], and it is stored in ZyuminIndex so that every
			// lookup below, and any code that reads ZyuminIndex later, refers to that candidate.
			// StatusX must be a valid index into List.
			if(GameForm.ModeForm == 28){
				GameForm.ZyuminIndex = GameForm.List[GameForm.StatusX];
				
				// With two or more candidates, the title gets an "n/ListMax" counter and two
				// arrows. KeyAnimeT/4%3 moves each arrow 0 to 2 px outward, and the type-1 touch
				// areas follow the same moving x.
				if(GameForm.ListMax >= 2){
					GameForm.DrawWindow(g, 220, 170, 11, LT("教員の新規採用") + " "
						+ (GameForm.StatusX + 1) + "/" + (GameForm.ListMax));
					g.DrawImage(GameForm.imgMain, 30 - GameForm.KeyAnimeT / 4 % 3, 50, 20, 0, 4, 8);
					g.DrawImage(GameForm.imgMain, 206 + GameForm.KeyAnimeT / 4 % 3, 50, 16, 0, 4, 8);
					surface.GameView.AddTouch(g, 1, 30 - GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, 16);
					surface.GameView.AddTouch(g, 1, 206 + GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);
				}else{
					GameForm.DrawWindow(g, 220, 170, 11, "教員採用");
				}
				// A type-12 touch strip runs down the box's right edge with option {1, 1, 0}. Mode
				// 32 passes the same values, while modes 31 and 37 pass the list count and six
				// visible rows here.
				surface.GameView.AddTouch(g, 12, 219, 86, 3, 107, 0x0100000,TouchOption.Create(new int[]{1, 1 ,0}));
				GameForm.DrawBox(g, 17, 85, 219, 195);
				
				g.SetColor(60,100,200);
				g.DrawString(GameForm.Seibetu(GameForm.ZyuminIndex),120,70,2);
				
				// The picture is found through two lookups: the candidate's ZyuminZikkaDream
				// selects an entry of DreamHomeGraph, and that entry selects a resHome_ image. The
				// result is stored in imgEvent[1], which replaces whatever that slot held. Mode 34
				// also draws from that slot.
				GameForm.imgEvent[1] = apdat_.resHome_.img[GameForm.DreamHomeGraph[
						GameForm.ZyuminZikkaDream[GameForm.ZyuminIndex]]];
				// The clip confines the picture to y 93..239. It is anchored bottom-center, so its
				// center lands at x=64 and its bottom edge at y=150 whatever its size.
				g.SetClip(0, 93, 240, 147);
				g.DrawImage(GameForm.imgEvent[1], 
					64 - GameForm.imgEvent[1].GetWidth()/2,
					150 - GameForm.imgEvent[1].GetHeight(),
					0, 0, 
					GameForm.imgEvent[1].GetWidth(), 
					GameForm.imgEvent[1].GetHeight());
				g.ClearClip();
				
				// FormTime2 cycles 0..80. i = FormTime2/2 is capped at 10, so the figure
				// walks in diagonally and then waits until the cycle restarts.
				GameForm.FormTime2++;
				if(GameForm.FormTime2 > 80){
					GameForm.FormTime2 = 0;
				}
				i = GameForm.FormTime2 / 2;
				if(i > 10){
					i = 10;
				}
				// As i goes from 0 to 10, the figure moves from (56,122) to (46,127). For example,
				// FormTime2=8 gives i=4 and draws at (52,124). The walk frame is 6 plus
				// WalkAnime[(KeyAnimeT/6)%4], so it steps every 6 ticks.
				GameForm.DrawHuman(g, 56 - i, 122 + i / 2,
					GameForm.ZyuminFace[GameForm.ZyuminIndex],
					GameForm.ZyuminBody[GameForm.ZyuminIndex],
					6 + GameForm.WalkAnime[(GameForm.KeyAnimeT / 6) % 4]);
				// Five columns sit 29 px apart from x=72, and the icon source moves 23 px per
				// column. Each column shows CallKamokuNow(candidate, j) for j 0..4.
				for (j = 0; j < 5; ++j){
					g.DrawImage(GameForm.imgDataIcon,
						72 + 29 * j, 162,
						0 + 23 * j, 33, 23, 12);
					GameForm.DrawYen(g, 
						72 + 29 * j + 20, 162 + 16,
						GameForm.CallKamokuNow(GameForm.ZyuminIndex, j), 0, 1, 1);
				}
				g.SetColor(60,100,200);
				g.DrawString("指導力",28,162);
				g.DrawImage(GameForm.imgMain,
					32, 178, 73, 84, 16, 10);
				// Shows element [0] of the candidate's ZyuminSeikakuLevel beside the 指導力 label.
				GameForm.DrawYen(g, 50, 178,
					GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0], 0, 0);
				g.SetColor(60,100,200);
				g.DrawString("給料",120,104);
				g.DrawString("前職",120,130);
				g.SetColor(30, 30, 30);
				// Salary and former post are anchored at x=210 and x=180 with flags 4 and 2, the
				// same flags used for right and centered text in the other screens.
				g.DrawString(MyFormBase.YEN(GameForm.ZyuminKyuyo[GameForm.ZyuminIndex]), 210, 104, 4);
				
				g.DrawString(GameForm.ZyuminFrom[GameForm.ZyuminIndex], 180, 130, 2);
				
				g.SetColor(159, 189, 255);
				g.FillRect(88,197,64,14);
				
				// The accept button is a type-3 touch with code 0x020000 over the 64x14 highlight.
				// Its arrow sits at 149 to 151, moving with KeyAnimeT/6%3.
				surface.GameView.AddTouch(g, 3, 88, 197, 64, 14, 0x020000);
				g.DrawImage(GameForm.imgMain,
					149 + GameForm.KeyAnimeT / 6 % 3, 201, 66, 0, 16, 10);
				g.SetColor(30, 30, 30);
				g.DrawString("採用する",120,198,2);
			}
			// The page count is (ListMax-1)/5+1, with five items per page. For example, ListMax=12
			// gives 3 pages, and ListMax=5 gives 1. ListMax=0 also gives 1, because -1/5 truncates
			// to 0 in C#.
			if(GameForm.ModeForm == 30){
				if(((GameForm.ListMax - 1) / 5 + 1) > 1){
					GameForm.DrawWindow(g, 220, 170, 11, LT("<0>に特別授業",LT(GameForm.BillName2(GameForm.BillIndex)))
						+ " " + (GameForm.StatusX + 1) + "/" + (((GameForm.ListMax - 1) / 5 + 1)));
					g.DrawImage(GameForm.imgMain, 30 - GameForm.KeyAnimeT / 4 % 3, 50, 20, 0, 4, 8);
					g.DrawImage(GameForm.imgMain, 210 + GameForm.KeyAnimeT / 4 % 3, 50, 16, 0, 4, 8);
					surface.GameView.AddTouch(g, 1, 30 - GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, 16);
					surface.GameView.AddTouch(g, 1, 210 + GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);
				}else{
					GameForm.DrawWindow(g, 220, 170, 11, LT("<0>に特別授業",LT(GameForm.BillName2(GameForm.BillIndex))));
				}
				GameForm.DrawBox(g, 17, 85, 219, 179);
				g.SetColor(159, 189, 255);
				// The highlight follows StatusY. Rows are 16 px apart, with row j's text at
				// y=94+16j and its bar starting at y=93+16j.
				g.FillRect(24,106 + 16 * GameForm.StatusY - 13, 189, 14);
				
				g.SetColor(60,100,200);
				g.DrawString("授業内容",28,70);
				g.DrawString("消費ﾎﾟｲﾝﾄ",148,70);
				
				GameForm.DrawHuman(g, 24, 182,
					0, GameForm.SeifukuKigae[0][0], 3);
				GameForm.DrawHuman(g, 200, 182,
					35, GameForm.SeifukuKigae[1][0], 6);
				
				// The item shown in row j is List[StatusX*5+j]. On the last page, rows past
				// ListMax draw nothing but still get a touch area (without the 16 option), so the
				// five-row grid stays the same size.
				for (j = 0; j < 5; ++j){
					if(GameForm.StatusX * 5 + j < GameForm.ListMax){
						g.SetColor(30, 30, 30);
						g.DrawString(GameForm.ZyugyoName[GameForm.List[GameForm.StatusX * 5 + j]],
							28, 106 + 16 * j - 12);
						g.DrawImage(GameForm.imgDataIcon,
							130, 106 + 16 * j - 15,
							16 * GameForm.ZyugyoKenkyuIndex[
								GameForm.List[GameForm.StatusX * 5 + j]], 
							16, 16, 16);
						g.DrawString(
							GameForm.KenkyuString[
								GameForm.ZyugyoKenkyuIndex[
								GameForm.List[GameForm.StatusX * 5 + j]]],
								152, 106 + 16 * j - 12);
						// When the lesson's cost is higher than the KenkyuPoint held for its point
						// kind, the cost is passed to DrawYen negated. Otherwise it is passed as a
						// positive number, so the sign is what separates the two cases.
						if(GameForm.ZyugyoKenkyuPoint[
							GameForm.List[GameForm.StatusX * 5 + j]] > GameForm.KenkyuPoint[
								GameForm.ZyugyoKenkyuIndex[GameForm.List[GameForm.StatusX * 5 + j]]]
								){
							GameForm.DrawYen(g, 
								208, 106 + 16 * j - 10,
								-GameForm.ZyugyoKenkyuPoint[
								GameForm.List[GameForm.StatusX * 5 + j]], 0, 1);
						} else {
							GameForm.DrawYen(g, 
								208, 106 + 16 * j - 10,
								GameForm.ZyugyoKenkyuPoint[
								GameForm.List[GameForm.StatusX * 5 + j]], 0, 1);
						}
					
						// Here the row code is 0x020000 | j, the row on the page and not the item
						// index. j is below 5, so it never overlaps the 0x020000 bit.
						surface.GameView.AddTouch(g, 11,
							24, 106 + 16 * j - 13, 189, 14, 0x020000 | j,TouchOption.Create(16).Margin(20,20,1,1));
					} else {
						surface.GameView.AddTouch(g, 11,
						    24, 106 + 16 * j - 13, 189, 14, 0x020000 | j,TouchOption.Create().Margin(20,20,1,1));
					}
				}
				
				// The detail strip is drawn only when the highlighted row holds an item. A marker
				// appears under each of the five subjects whose ZyugyoKamokuUp entry is positive.
				// k is fixed at 0, so every marker uses the same source cell.
				if(GameForm.StatusX * 5 + GameForm.StatusY < GameForm.ListMax){
					for (j = 0; j < 5; ++j){
						g.DrawImage(GameForm.imgDataIcon,
							50 + 29 * j, 182,
							0 + 23 * j, 33, 23, 12);
						if(GameForm.ZyugyoKamokuUp[
							GameForm.List[GameForm.StatusX * 5 + GameForm.StatusY]][j] > 0){
							k = 0;
							g.DrawImage(GameForm.imgMain,
								50 + 29*j + 4, 191,
								0 + k * 15, 125, 15, 21);
						}
					}
				}
				
			}
			// Mode 31 is a scrolling list of six visible rows. FormY is the first visible index
			// and StatusY is the highlighted row within the view.
			if(GameForm.ModeForm == 31){
				GameForm.DrawWindow(g, 220, 170, 11, "生徒会室");
				GameForm.DrawBox(g, 17, 85, 219, 195);
				
				// When either value has changed since the last frame, select_ is rebuilt as an
				// absolute index. For example, FormY=3 and StatusY=2 give scrollValue_=3 and
				// select_=5.
				if(GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_){
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				// The scroll strip gets the total KenkyuListMax, the six visible rows and the same
				// 0x020000 base that the row touches use.
				surface.GameView.AddTouch(g, 12, 219, 86, 3, 107, 0x040000,
					TouchOption.Create(new int[]{GameForm.KenkyuListMax,6,0x020000}).Flag(4));
				g.SetColor(159, 189, 255);
				g.FillRect(24,106 + 16 * GameForm.StatusY - 13, 189, 14);
				
				g.SetColor(60,100,200);
				g.DrawString("届いている要望",28,70);
				g.DrawString("費用",200,70,4);
				
				if(GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_){
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				for(j=0;j<6;j++){
					if(GameForm.FormY + j < GameForm.KenkyuListMax){
						// Unlike mode 30, the row code here carries the absolute index
						// scrollValue_+j, not the visible row number.
						surface.GameView.AddTouch(g, 11,
							24, 106 + 16 * j - 13, 189, 14, 0x020000 | (scrollValue_ + j),TouchOption.Create(16).Margin(20,20,0,0));
						
						// k records a shortfall. For point kinds 0..2 the last kind whose cost is
						// higher than KenkyuPoint wins, and kind 4 against Shikin overrides them.
						// For example, a shortfall only in kind 1 gives k=1. Any k>=0 turns the
						// name red, and k=-1 leaves it dark.
						k = -1;
						for (x = 0; x < 3; ++x){
							if(GameForm.KenkyuCost(
								GameForm.KenkyuListMode[
								GameForm.FormY + j],
								GameForm.KenkyuListIndex[
									GameForm.FormY + j], x) > GameForm.KenkyuPoint[x]){
								k = x;
							}
						}
						if(GameForm.Shikin < GameForm.KenkyuCost(
							GameForm.KenkyuListMode[
								GameForm.FormY + j],
								GameForm.KenkyuListIndex[
									GameForm.FormY + j],
									4)){
							k = 4;
						}
						if(k>=0){
							g.SetColor(216, 30, 30);
						}else{
							g.SetColor(30, 30, 30);
						}
						g.DrawString(LF("11,,+1"),
							GameForm.KenkyuName(
							GameForm.KenkyuListMode[
							GameForm.FormY + j],
							GameForm.KenkyuListIndex[
								GameForm.FormY + j]),
								28, 106 + 16 * j - 12);
						// The cost column shows the kind-4 cost formatted by YEN, anchored at
						// x=212 with flag 4.
						g.SetColor(30, 30, 30);
						g.DrawString(LF("11,,+1"),
							MyFormBase.YEN(GameForm.KenkyuCost(
              							GameForm.KenkyuListMode[
              							GameForm.FormY + j],
              							GameForm.KenkyuListIndex[
              								GameForm.FormY + j],
              								4)),
							212, 106 + 16 * j - 12,
							4);
					}
				}
				// The footer describes only the highlighted entry, FormY+StatusY, and only if it
				// exists. Three point-kind icons sit 42 px apart, and, as in mode 30, an
				// unaffordable cost is passed negated.
				if(GameForm.FormY + GameForm.StatusY < GameForm.KenkyuListMax){
					g.SetColor(60,100,200);
					g.DrawString("消費ﾎﾟｲﾝﾄ",28,198);
					for (j = 0; j < 3; ++j){
						g.DrawImage(GameForm.imgDataIcon,
							92 + 42 * j - 1, 196,
							0 + 16*j, 16, 16, 16);
						if(GameForm.KenkyuCost(
							GameForm.KenkyuListMode[
							GameForm.FormY + GameForm.StatusY],
							GameForm.KenkyuListIndex[
								GameForm.FormY + GameForm.StatusY], j) > GameForm.KenkyuPoint[j]){
							GameForm.DrawYen(g,
								92 + 42 * j + 39, 200,
								-GameForm.KenkyuCost(
								GameForm.KenkyuListMode[
								GameForm.FormY + GameForm.StatusY],
								GameForm.KenkyuListIndex[
									GameForm.FormY + GameForm.StatusY],
									j), 0, 1);
						}else{
							GameForm.DrawYen(g,
								92 + 42 * j + 39, 200,
								GameForm.KenkyuCost(
								GameForm.KenkyuListMode[
								GameForm.FormY + GameForm.StatusY],
								GameForm.KenkyuListIndex[
									GameForm.FormY + GameForm.StatusY],
									j), 0, 1);
						}
					}
				}
			}
			// FormPageNow 0 is the confirmation page. Any other value shows the completion page
			// with the building's name.
			if(GameForm.ModeForm == 32){
				if(GameForm.FormPageNow == 0){
					GameForm.DrawWindow(g, 220, 170, 11, "新しい施設を研究");
				}else{
					GameForm.DrawWindow(g, 220, 170, 11, "新しい施設の研究完了");
				}
				GameForm.DrawBox(g, 17, 85, 219, 194);
				surface.GameView.AddTouch(g, 12, 219, 86, 3, 107, 0x0100000,TouchOption.Create(new int[]{1, 1, 0}));
				
				// x is the sample's reference x: 86 on page 0 and 120 on other pages.
				// KentikuKatati 1 adds 15 and 2 subtracts 15. For example, page 1 with Katati 2
				// draws at 120-33-15=72.
				x = 120;
				if(GameForm.FormPageNow == 0){
					x = 86;
				}else{
					x = 120;
				}
				k = 0;
				if(GameForm.KentikuKatati[GameForm.KentikuIndex] == 1){
					k = 15;
				} else if(GameForm.KentikuKatati[GameForm.KentikuIndex] == 2){
					k = -15;
				}
				
				GameForm.DrawBillSample(g, x - 30 - 3 + k, 142, GameForm.KentikuIndex);
				if(GameForm.FormPageNow == 0){
					// The left-hand figure appears only when KentikuKatati is 0, the case where
					// the sample is not shifted.
					if(GameForm.KentikuKatati[GameForm.KentikuIndex] == 0){
						GameForm.DrawHuman(g, 26,138, 77, 2, 3);
					}
					GameForm.DrawGariben(g, 150, 150, GameForm.FormTime / 2 % 24);
					
					GameForm.DrawHuman(g, 192,138, 78, 54, 6);
					
					x = 174;
					y = 110;
					j = 32;
					GameForm.DrawFuki(g, x, y, j);
					
					g.SetColor(60,100,200);
					
					g.DrawString(GameForm.KenkyuName(GameForm.KenkyuMode, GameForm.KenkyuIndex),120,70,
						2);
					

					
					g.SetColor(159, 189, 255);
					// The highlight sits behind the button chosen by YesNoX: x=58 for 0 and x=130
					// for 1. These are the same rectangles as the touch codes 0x0D0000 and
					// 0x0D0001.
					g.FillRect(58+GameForm.YesNoX*72,197,52,14);
					
					surface.GameView.AddTouch(g, 3, 58, 197, 52, 14, 0x0D0000);
					surface.GameView.AddTouch(g, 3, 130, 197, 52, 14, 0x0D0001);
					
					g.SetColor(30, 30, 30);
					
					String s = LT("研究費は <0> です",
							MyFormBase.YEN(GameForm.KenkyuCost(GameForm.KenkyuMode, GameForm.KenkyuIndex, 4)));
					g.DrawString(s,120,176,2);
					g.SetColor(30, 30, 30);
					// Japanese draws both labels as one spaced string centered at 120. Other
					// languages center each label on its own 52 px button, at 58+26=84 and
					// 130+26=156.
					if(MyFormBase.Jp())
					{
						g.DrawString(" はい 　　　いいえ",120,198, 2);
					}
					else
					{
						g.DrawString("はい",84,198,2);
						g.DrawString("いいえ",156,198, 2);
					}
					
				}else{
					g.SetColor(60,100,200);
					
					g.DrawString(GameForm.KentikuName[GameForm.KentikuIndex]+"",120,70,2);
					
					
					// The table has 37 entries and is indexed by FormTime/2%46. Indexes 36..45
					// clamp to the last entry, 0, so every 46-step cycle ends on the plain
					// figures. Pose 0 draws DrawHuman. Any other pose p draws imgYorokobi frame
					// p-1 on the left (row 0) and frame p+3 on the right (row 30).
					int [] poses = {0,0,3,3,4,4,4,3,3,0,0,0,3,3,4,4,4,3,3,0,
						0,0,2,1,2,1,2,1,2,1,2,1,2,1,2,1,0};
					j = GameForm.FormTime / 2 % 46;
					if(j >= poses.Length - 1){
						j = poses.Length - 1;
					}
					i = poses[j];
					x = 39;
					y = 128;
					// The two background figures flip between two 19x30 cells every two FormTime
					// ticks: cells 0/1 on the left and 6/7 on the right, from row 60.
					g.DrawImage(GameForm.imgYorokobi,
						x - 2, y - 1,
						19 / 1 * (GameForm.FormTime / 2 % 2),
						60, 19, 30);
					x = 181;
					y = 128;
					g.DrawImage(GameForm.imgYorokobi,
						x - 2, y - 1,
						19 / 1 * (GameForm.FormTime / 2 % 2 + 6),
						60, 19, 30);
					x = 23;
					y = 132;
					if(i == 0){
						GameForm.DrawHuman(g, x, y,
							0,
							0, 3);
					}else{
						g.DrawImage(GameForm.imgYorokobi,
							x - 2, y - 1,
							19 / 1 * (i - 1),
							0, 19, 30);
					}
					x = 197;
					y = 132;
					if(i == 0){
						GameForm.DrawHuman(g, x, y,
							35,
							1, 6);
					}else{
						g.DrawImage(GameForm.imgYorokobi,
							x - 1, y - 1,
							19 / 1 * (i + 3),
							30, 19, 30);
					}
					g.SetColor(30,30,30);
					g.DrawString("建設可能になりました",120,176,2);
					g.SetColor(60,100,200);
					g.DrawString("おめでとう",120,198,2);
					surface.GameView.AddTouch(2);
				}
			}
			// errorFunc_ is overwritten with a step number as the scene is drawn, so after an
			// exception it holds the last step that was reached.
			if(GameForm.ModeForm == 34){
				errorFunc_ = 34000;
				// The title comes from the first index that is set: the lesson name if
				// ZyugyoIndex>=0, otherwise a fixed title for GyouziIndex or KadaiIndex, and the
				// event title as a fallback.
				if(GameForm.ZyugyoIndex >= 0){
					GameForm.DrawWindow(g, 220, 176, 11, GameForm.ZyugyoName[
						GameForm.ZyugyoIndex]);
				} else if(GameForm.GyouziIndex >= 0){
					GameForm.DrawWindow(g, 220, 176, 11, "イベント");
				} else if(GameForm.KadaiIndex >= 0){
					GameForm.DrawWindow(g, 220, 176, 11, "課題に挑戦");
				} else {
					GameForm.DrawWindow(g, 220, 176, 11, "イベント");
				}
				errorFunc_ = 34010;
				GameForm.DrawBox(g, 17, 66, 223, 212);
				errorFunc_ = 34011;
				// The 180x80 background cell is drawn inside a clip of the same size. The clip is
				// then shrunk 1 px on each side, so everything drawn up to the next ClearClip
				// stays inside the frame.
				g.SetClip(30, 72, 180, 80);
				errorFunc_ = 34013;
				g.DrawImage(GameForm.imgEvent[0], 30, 72, 0, 0, 180, 80);
				errorFunc_ = 34014;
				g.SetClip(31, 73, 178, 78);
				errorFunc_ = 34015;
				// The home picture in imgEvent[1] is drawn only when SceneHome>=0, bottom-aligned
				// at y=126.
				if(GameForm.SceneHome >= 0){
					errorFunc_ = 34016;
					g.DrawImage(GameForm.imgEvent[1],
						38, 126 - GameForm.imgEvent[1].GetHeight(),
						0, 0, 
						GameForm.imgEvent[1].GetWidth(),
						GameForm.imgEvent[1].GetHeight());
					errorFunc_ = 34017;
				}
				errorFunc_ = 34020;
				x = 68;
				y = 100;
				// The left pair uses 15x27 cells from row 115, swapping every 8 ticks, only when
				// SceneMode is 4 and FormUnload is 1. Otherwise it uses 19x30 cells from row 60,
				// swapping every 4 ticks.
				if(GameForm.SceneKouchoLeft == 1){
					if(GameForm.SceneMode == 4 && GameForm.FormUnload == 1){
						g.DrawImage(GameForm.imgYorokobi,
							x - 1, y,
							60 + 15 * (GameForm.FormTime / 8 % 2), 115,
							15, 27);
						g.DrawImage(GameForm.imgYorokobi,
							x - 1 + 20, y,
							0 + 15 * (GameForm.FormTime / 8 % 2), 115,
							15, 27);
					}else{
						g.DrawImage(GameForm.imgYorokobi,
							x - 2, y - 2,
							19 * (GameForm.FormTime / 4 % 2 + 4), 60,
							19, 30);
						g.DrawImage(GameForm.imgYorokobi,
							x - 2 + 18, y - 2,
							19 * (GameForm.FormTime / 4 % 2), 60,
							19, 30);
					}
				}
				x = 138;
				y = 100;
				if(GameForm.SceneKouchoRight == 1){
					g.DrawImage(GameForm.imgYorokobi,
						x - 2, y - 2,
						19 * (GameForm.FormTime / 4 % 2 + 6), 60,
						19, 30);
					g.DrawImage(GameForm.imgYorokobi,
						x - 2 + 18, y - 2,
						19 * (GameForm.FormTime / 4 % 2 + 2), 60,
						19, 30);
				}
				// SceneGokaku picks the pair's look: 0 is a still frame, 1 uses the same animated
				// cells as the right-hand pair, and -1 uses the 15x27 row. Members with
				// HumanSyurui 1 are then lined up leftward, 18 px apart, starting at x-26.
				if(GameForm.SceneMode == 11){
					x = 160;
					y = 108;
					if(GameForm.SceneGokaku == 0){
						g.DrawImage(GameForm.imgYorokobi,
							x - 2 - 1, y - 3,
							19 * 8, 30 * 3, 19, 30);
						g.DrawImage(GameForm.imgYorokobi,
							x - 2 + 18 + 1, y - 3,
							19 * 8, 30 * 1, 19, 30);
					}else if(GameForm.SceneGokaku == 1){
						g.DrawImage(GameForm.imgYorokobi,
							x - 2, y - 2,
							19 * (GameForm.FormTime / 4 % 2 + 6), 60,
							19, 30);
						g.DrawImage(GameForm.imgYorokobi,
							x - 2 + 18, y - 2,
							19 * (GameForm.FormTime / 4 % 2 + 2), 60,
							19, 30);
					}else if(GameForm.SceneGokaku == -1){
						g.DrawImage(GameForm.imgYorokobi,
							x - 1, y,
							90 + 15 * (GameForm.FormTime / 8 % 2), 115,
							15, 27);
						g.DrawImage(GameForm.imgYorokobi,
							x - 1 + 20, y,
							30 + 15 * (GameForm.FormTime / 8 % 2), 115,
							15, 27);
					}
					
					l = 0;
					for (j = 0; j < GameForm.HumanMax; ++j){
						if(GameForm.HumanEnabled[j] > 0 && GameForm.HumanSyurui[j] == 1){
							GameForm.DrawHuman(g,
								x - 26 - l * 18, y - 2,
								GameForm.HumanFace[j], 
								GameForm.HumanBody(j),
								3);
							l++;
						}
					}
				}
				errorFunc_ = 34030;
				// In SceneMode 1 the same members line up leftward from x=116 with last argument
				// 6. In SceneMode 4 they line up rightward from 106 with argument 3.
				if(GameForm.SceneMode == 1){
					l = 0;
					for (j = 0; j < GameForm.HumanMax; ++j){
						if(GameForm.HumanEnabled[j] > 0 && GameForm.HumanSyurui[j] == 1){
							GameForm.DrawHuman(g,
								116 - l * 18, 98,
								GameForm.HumanFace[j], 
								GameForm.HumanBody(j),
								6);
							l++;
						}
					}
				}
				if(GameForm.SceneMode == 4){
					l = 0;
					for (j = 0; j < GameForm.HumanMax; ++j){
						if(GameForm.HumanEnabled[j] > 0 && GameForm.HumanSyurui[j] == 1){
							GameForm.DrawHuman(g,
								106 + l * 18, 98,
								GameForm.HumanFace[j], 
								GameForm.HumanBody(j),
								3);
							l++;
						}
					}
				}
				errorFunc_ = 34040;
				// The full 38-px arch is drawn behind the actors here. After the front pass, a
				// 20-px slice of it is drawn again, and that slice covers any actor drawn in
				// between.
				if(GameForm.SceneArchLeft == 1){
					g.DrawImage(GameForm.imgEvent[0],
						33, 98, 180, 0, 38, 41);
				}
				if(GameForm.SceneArchRight == 1){
					g.DrawImage(GameForm.imgEvent[0],
						169, 98, 180, 41, 38, 41);
				}
				
				// hslist becomes the scene slot indexes sorted by ascending HumanSceneY, using an
				// insertion sort that swaps only on a strict less-than, so equal Y keep slot
				// order. For example, Y={300,100,200} gives {1,2,0}, and lower Y is drawn first.
				// Only the first HumanSceneMax entries are filled.
				int [] hslist = new int[GameForm.HumanSceneX.Length];
				for (j = 0; j < GameForm.HumanSceneMax; ++j){
					hslist[j] = j;
				}
				for (j = 0; j < GameForm.HumanSceneMax; j++){
					for (k = j; k > 0; k--){
						if(GameForm.HumanSceneY[hslist[k]]
							< GameForm.HumanSceneY[hslist[k - 1]]){
							l = hslist[k - 1];
							hslist[k - 1] = hslist[k];
							hslist[k] = l;
						}else{
							break;
						}
					}
				}
				errorFunc_ = 34050;
				// Actors are drawn in two passes split by SceneZenmenHumanY. An actor whose y+26
				// (that is, HumanSceneY/10-2) is below it is drawn here, before the props. For
				// example, Y=1200 gives y=92 and y+26=118, which is drawn here when the split is
				// 120.
				for (j = 0; j < GameForm.HumanSceneMax; ++j){
					// Scene coordinates are stored scaled up by 10. The -8/-28 shifts the
					// actor's foot point to the sprite's top-left corner.
					x = GameForm.HumanSceneX[hslist[j]] / 10 - 8;
					y = GameForm.HumanSceneY[hslist[j]] / 10 - 28;
					
					if(GameForm.SceneZenmenHumanY > y + 26){
						// A slot with HumanSceneHuman>=0 takes its body from that human.
						// HumanSyurui 1 uses the five-argument call, and other kinds add
						// HumanFireNow. A negative link uses the scene's own HumanSceneBodyG.
						if(GameForm.HumanSceneHuman[hslist[j]] >= 0){
							if(GameForm.HumanSyurui[
								GameForm.HumanSceneHuman[
								hslist[j]]] == 1){
								GameForm.DrawHuman(g, x, y,
									GameForm.HumanSceneFaceG[hslist[j]],
									GameForm.HumanBody(GameForm.HumanSceneHuman[
									hslist[j]]),
									GameForm.HumanSceneAnime[hslist[j]]);
							}else{
								GameForm.DrawHuman(g, x, y,
								GameForm.HumanSceneFaceG[hslist[j]],
									GameForm.HumanBody(GameForm.HumanSceneHuman[
									hslist[j]]),
									GameForm.HumanSceneAnime[hslist[j]],
									GameForm.HumanFireNow[GameForm.HumanSceneHuman[
									hslist[j]]]);
							}
						}else{
							GameForm.DrawHuman(g, x, y,
								GameForm.HumanSceneFaceG[hslist[j]],
								GameForm.HumanSceneBodyG[hslist[j]],
								GameForm.HumanSceneAnime[hslist[j]]);
						}
					}
				}
				
				// Prop layers sit between the two actor passes. Graph 3 is a full-width strip, and
				// graph 17 places four objects 35 px apart.
				if(GameForm.SceneGraph == 3){
					g.DrawImage(GameForm.imgEvent[0], 30, 108, 0, 81, 180, 29);
				}
				if(GameForm.SceneGraph == 17){
					g.DrawImage(GameForm.imgEvent[0],
						85, 130, 40, 81, 14, 16);
					g.DrawImage(GameForm.imgEvent[0],
						120, 130, 40, 81, 14, 16);
					g.DrawImage(GameForm.imgEvent[0],
						155, 130, 40, 81, 14, 16);
					g.DrawImage(GameForm.imgEvent[0],
						190, 130, 40, 81, 14, 16);
				}
				
				errorFunc_ = 34060;
				for (j = 0; j < GameForm.HumanSceneMax; ++j){
					x = GameForm.HumanSceneX[hslist[j]] / 10 - 8;
					y = GameForm.HumanSceneY[hslist[j]] / 10 - 28;
					
					// The front pass draws the remaining actors with the same rules, after the
					// props and before the arch slices.
					if(GameForm.SceneZenmenHumanY <= y + 26){
						if(GameForm.HumanSceneHuman[hslist[j]] >= 0){
							if(GameForm.HumanSyurui[
								GameForm.HumanSceneHuman[
								hslist[j]]] == 1){
								GameForm.DrawHuman(g, x, y,
									GameForm.HumanSceneFaceG[hslist[j]],
									GameForm.HumanBody(GameForm.HumanSceneHuman[
									hslist[j]]),
									GameForm.HumanSceneAnime[hslist[j]]);
							}else{
								GameForm.DrawHuman(g, x, y,
								GameForm.HumanSceneFaceG[hslist[j]],
									GameForm.HumanBody(GameForm.HumanSceneHuman[
									hslist[j]]),
									GameForm.HumanSceneAnime[hslist[j]],
									GameForm.HumanFireNow[GameForm.HumanSceneHuman[
									hslist[j]]]);
							}
						}else{
							GameForm.DrawHuman(g, x, y,
								GameForm.HumanSceneFaceG[hslist[j]],
								GameForm.HumanSceneBodyG[hslist[j]],
								GameForm.HumanSceneAnime[hslist[j]]);
						}
					}
				}
				if(GameForm.SceneArchLeft == 1){
					g.DrawImage(GameForm.imgEvent[0],
						33, 98, 180, 0, 20, 41);
				}
				if(GameForm.SceneArchRight == 1){
					g.DrawImage(GameForm.imgEvent[0],
						187, 98, 180+18, 41, 20, 41);
				}
				if(GameForm.SceneGraph == 17){
					g.DrawImage(GameForm.imgEvent[0],
						41, 132, 23, 81, 17, 13);
					g.DrawImage(GameForm.imgEvent[0],
						71, 133, 0, 81, 22, 13);
					g.DrawImage(GameForm.imgEvent[0],
						106, 133, 0, 81, 22, 13);
					g.DrawImage(GameForm.imgEvent[0],
						141, 133, 0, 81, 22, 13);
					g.DrawImage(GameForm.imgEvent[0],
						176, 133, 0, 81, 22, 13);
				}
				
				// Only lesson scenes clear the clip before the balloons, so their balloons can
				// extend past the frame. Other scenes stay clipped until the ClearClip after the
				// loop.
				if(GameForm.ZyugyoIndex >= 0){
					g.ClearClip();
				}
				
				// Balloons are drawn in the same sorted order. Mode 0 uses DrawFuki at (x+8,
				// y-24). Mode 2 builds its bubble from two halves and a tail. With mLen=30 each
				// half is 22 px: the left half is 23 px wide from x-22, and the right half starts
				// at x from source x 50.
				for (j = 0; j < GameForm.HumanSceneMax; ++j){
					if(GameForm.HumanSceneFukiTime[hslist[j]] != 0){
						x = GameForm.HumanSceneX[hslist[j]] / 10 - 8;
						y = GameForm.HumanSceneY[hslist[j]] / 10 - 28
							+ GameForm.HumanSceneFukiY[hslist[j]];
						if(GameForm.HumanSceneFukiMode[hslist[j]] == 0){
							GameForm.DrawFuki(g, x+8, y-24, GameForm.HumanSceneFukiIndex[hslist[j]]);
						}else if(GameForm.HumanSceneFukiMode[hslist[j]] == 2){
						  int mLen=30;
							x += 8;
							y -= 24;

							g.DrawImage(GameForm.imgMain, x - (mLen+14) / 2, y,
								0, 195, (mLen+14) / 2+1, 18);
							g.DrawImage(GameForm.imgMain, x - (mLen+14) / 2 + (mLen+14) - (mLen+14) / 2, y,
								72-(mLen+14) / 2, 195, (mLen+14) / 2, 18);
							g.DrawImage(GameForm.imgMain, x - 2, y + 16,
								72, 195, 5, 5);

							int dl=14;
							// Any nonzero bonus widens the icon's offset by 10 plus 8 px
							// per character of the number. For example, -12 has 3 characters and
							// adds 24. A zero bonus shows only the icon.
							if(1<=GameForm.HumanSceneFukiPlus[hslist[j]] || GameForm.HumanSceneFukiPlus[hslist[j]]<0){
								dl+=10;
							  	
								plusStr = GameForm.HumanSceneFukiPlus[hslist[j]].ToString();
							  dl+=plusStr.Length*8;
								
								if(GameForm.HumanSceneFukiPlus[hslist[j]] >= 0){
								  g.DrawImage(GameForm.imgMain,
								    x+15-dl/2, y+5,
								    223, 66, 8, 9);
								}else{
								  g.DrawImage(GameForm.imgMain,
								    x+15-dl/2, y+5,
								    223, 75, 8, 9);
								}
								GameForm.DrawYen(g,
									  x+15+9-dl/2, y+4,
									  GameForm.HumanSceneFukiPlus[hslist[j]], 0, 0);
							}
							// With no bonus dl is 14, so the icon sits at x-9. With a bonus of -12
							// dl is 48: the icon sits at x-26, the sign at x-9 and the number at
							// x.
							g.DrawImage(GameForm.imgDataIcon, x-dl/2-2, y,
								0 + 16 * GameForm.HumanSceneFukiIndex[hslist[j]], 16, 16, 16);

						}
					}
					if(GameForm.HumanSceneHeartTime[hslist[j]] > 0){
						x = GameForm.HumanSceneX[hslist[j]] / 10 - 8;
						y = GameForm.HumanSceneY[hslist[j]] / 10 - 28
							+ GameForm.HumanSceneFukiY[hslist[j]];
						// HeartTime is clamped to 23 to index rise. The offset stays 0 for the
						// first 7 ticks, then climbs 1 px per tick to 15. Up to tick 3 one sprite
						// is drawn, ticks 4 and 5 draw two parts, ticks 6 and 7 a small piece, and
						// later ticks sway by -1,0,1,0 every 5 ticks. For example, tick 12 gives
						// rise 5 and 12/5%4=2, so a=1.
						int[] rise = { 0, 0, 0, 0, 0, 0, 0, 1, 2, 3, 4, 5, 6, 7,
							8, 9, 10, 11, 12, 13, 14, 14, 15, 15 
						};
						k = GameForm.HumanSceneHeartTime[hslist[j]];
						if (k >= rise.Length)
						{
						    k = rise.Length - 1;
						}
						i = rise[k];
						if(GameForm.HumanSceneHeartTime[hslist[j]] <= 3){
							g.DrawImage(GameForm.imgHeart,x+0,y-4 - i,
								0, 0, 16, 9);
						}else if(GameForm.HumanSceneHeartTime[hslist[j]] <= 5){
							g.DrawImage(GameForm.imgHeart,x-2,y+1 - i,
								0, 10, 20, 4);
							g.DrawImage(GameForm.imgHeart,x+4,y-7 - i,
								16, 0, 7, 7);
						}else if(GameForm.HumanSceneHeartTime[hslist[j]] <= 7){
							g.DrawImage(GameForm.imgHeart,x+4,y-7-1 - i,
								16, 0, 7, 7);
						}else{
							a = 0;
							if(GameForm.HumanSceneHeartTime[hslist[j]] / 5 % 4 == 0){
								a = -1;
							}else if(GameForm.HumanSceneHeartTime[hslist[j]] / 5 % 4 == 1){
								a = 0;
							}else if(GameForm.HumanSceneHeartTime[hslist[j]] / 5 % 4 == 2){
								a = 1;
							}else if(GameForm.HumanSceneHeartTime[hslist[j]] / 5 % 4 == 3){
								a = 0;
							}
							g.DrawImage(GameForm.imgHeart,x+3+a,y-8 - i,
								1, 16, 11, 10);
						}
					}
				}
				g.ClearClip();
				
				// Captions show while SceneStringTime is positive or equals -1. Mode 3 shows the
				// dream line, with a red marker when DreamTempOB for that dream is 0. Mode 4 shows
				// pass or fail.
				if(GameForm.SceneStringTime > 0 || GameForm.SceneStringTime == -1){
					if(GameForm.SceneStringMode == 3){
						if(GameForm.HumanIndex >= 0){
							g.SetColor(60,100,200);
							g.DrawString(
								GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanIndex]) + "",
								120, 168,2);
							
							if(GameForm.DreamTempOB[
								GameForm.HumanDream[GameForm.HumanIndex]] == 0){
								g.SetColor(255, 30, 30);
								g.DrawString(LF(",-2"), "初",65, 184, 4);
							}
							g.SetColor(30, 30, 30);
							g.DrawString(GameForm.DreamName[
								GameForm.HumanDream[GameForm.HumanIndex]]+"", 66, 184);
							g.DrawString(LF(",+8"), MyFormBase.YEN("万", GameForm.DreamNenpo[
								GameForm.HumanDream[GameForm.HumanIndex]]), 174, 184,
								4);
						}
					}else if(GameForm.SceneStringMode == 4){
						if(GameForm.HumanIndex >= 0){
							if(GameForm.HumanGokakuDream[GameForm.HumanIndex] == 1){
								g.SetColor(30,30,255);
								g.DrawString("合格でした!!",120,176,2);
							}else{
								g.SetColor(255,30,30);
								g.DrawString("不合格でした…",120,176,2);
							}
						}
					}
				}
				k = 0;
				// k pushes the text block down so that shorter pages sit lower: 16 for
				// one line, 8 for two. The empty first branch keeps k at 0 on the last page when a
				// yes/no prompt follows. KaiwaLine needs entries up to KaiwaPage*3+2.
				if(GameForm.KaiwaPage >= (GameForm.KaiwaMax - 1) / 3
					&& GameForm.EventYesNo >= 0){
				}else if(GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + 1] == ""
					&& GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + 2] == ""){
					k = 16;
				}else if(GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + 2] == ""){
					k = 8;
				}
				// For left-aligned text, x is the widest of the page's three lines, and every line
				// starts at 120-x/2, so the block is centered as a whole. The lines sit at
				// y=160+16j+k. Each is drawn first in light color 1 px lower and then in dark.
				if(GameForm.EventStringCenter == 0){
					x = 0;
					for (j = 0; j < 3; ++j){
						if(x < myFont.StringWidth(GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + j])){
							x = myFont.StringWidth(GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + j]);
						}
					}
					for (j = 0; j < 3; ++j){
						g.SetColor(220, 240, 255);
						g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + j],
							120 - x / 2, 108 + 16 * (4 + j) + k + 1 - 12);
						g.SetColor(30, 70, 170);
						g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + j],
							120 - x/2, 108 + 16 * (4 + j) + k - 12);
					}
				}else{
					// Centered text depends on SceneStringMode. Mode 0 shows the memo shifted by
					// textYValue. Mode 1 shows class and name, except in SceneMode 18, which
					// writes its own lines below. Mode 2 adds a second line with the dream name.
					if(GameForm.SceneStringMode == 0){
						g.SetColor(220, 240, 255);
						g.DrawString( GameForm.GetSceneStringMemo(),
							120, 176+1 + textYValue, 2);
						g.SetColor(30, 70, 170);
						g.DrawString(GameForm.GetSceneStringMemo(),
							120, 176 + textYValue, 2);
					}else if(GameForm.SceneStringMode == 1 && GameForm.SceneMode != 18){
						g.SetColor(220, 240, 255);
						g.DrawString(GameForm.JClass(GameForm.HumanClass[GameForm.HumanIndex]) + " "
							+ GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanIndex]),
							120, 176+1, 2);
						g.SetColor(30, 70, 170);
						g.DrawString(GameForm.JClass(GameForm.HumanClass[GameForm.HumanIndex]) + " "
							+ GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanIndex]),
							120, 176, 2);
					} else if(GameForm.SceneStringMode == 2){
						g.SetColor(220, 240, 255);
						g.DrawString(GameForm.JClass(GameForm.HumanClass[GameForm.HumanIndex]) + " "
							+ GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanIndex])
							+ "\n"
							+ LT("卒業後　　 <0>", GameForm.DreamName[
								GameForm.HumanDream[GameForm.HumanIndex]]),
							120, 170+1, 2);
						g.SetColor(30, 70, 170);
						g.DrawString(GameForm.JClass(GameForm.HumanClass[GameForm.HumanIndex]) + " "
							+ GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanIndex])
							+ "\n"
							+ LT("卒業後　　 <0>", GameForm.DreamName[
								GameForm.HumanDream[GameForm.HumanIndex]]),
							120, 170, 2);
					}
				}
				// SceneMode 10 shows whether the lesson is running or finished, according to
				// FormUnload, then the three point-kind gains 56 px apart, each hopping by its own
				// ZyugyoUpTime.
				if(GameForm.SceneMode == 10){
					if(GameForm.FormUnload == 0){
						g.SetColor(220, 240, 255);
            			g.DrawString(LT("<0>が開催されています",
            				LT(GameForm.ZyugyoName[GameForm.ZyugyoIndex])),
            				120, 165, 2);
            			g.SetColor(30, 70, 170);
            			g.DrawString(LT("<0>が開催されています",
            				LT(GameForm.ZyugyoName[GameForm.ZyugyoIndex])),
            				120, 164, 2);
					}else{
						g.SetColor(220, 240, 255);
            			g.DrawString(LT("<0>が終了しました",
            				LT(GameForm.ZyugyoName[GameForm.ZyugyoIndex])),
            				120, 165, 2);
            			g.SetColor(30, 70, 170);
            			g.DrawString(LT("<0>が終了しました",
            				LT(GameForm.ZyugyoName[GameForm.ZyugyoIndex])),
            				120, 164, 2);
					}
					for (j = 0; j < 3; ++j){
						// jump gives an up-and-down hop for each point gain. ZyugyoUpTime is
						// clamped into 0..11, so out-of-range timers stay at the rest position.
						// Only hop[0] is used.
						int[] jump ={0, 1, 2, 3, 4, 5, 5, 4, 3, 2, 1, 0};
          				sbyte[] hop = new sbyte[3];
						k = GameForm.ZyugyoUpTime[j];
						if(k < 0){
							k = 0;
						}
						if(k >= jump.Length - 1){
							k = jump.Length - 1;
						}
						hop[0] = (sbyte)jump[k];

						g.DrawImage(GameForm.imgDataIcon,
							42 + 56 * j, 184,
							0 + 16 * j, 16, 16, 16);
							
						GameForm.DrawYen(g,
							42 + 56 * j + 44, 189 - hop[0],
							GameForm.ZyugyoUpKenkyu[j], 0, 1);
					}
				}
				if(GameForm.SceneMode == 18){
					g.SetColor(30, 70, 170);
					if(GameForm.SceneStringMode == 0){
						g.SetColor(30, 70, 170);
						g.DrawString(LT("<0>が",GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanSceneHuman[0]])),
							120, 168, 2);
						g.DrawString(LT("<0>へ告白",GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanSceneHuman[1]])),
							120, 184, 2);
					}
					if(GameForm.SceneStringMode == 1){
						if(GameForm.KokuhakuOK == 1){
							g.SetColor(30, 70, 170);
							g.DrawString(
								LT("<0>に|恋人ができました!!",GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanSceneHuman[0]])).Replace("|","\n"),
								120, 168, 2);
						}else{
							g.SetColor(30, 70, 170);
							g.DrawString(
								LT("<0>が|フラれてしまいました…",
								GameForm.Seibetu(
								  GameForm.HumanZyumin[GameForm.HumanSceneHuman[0]])).Replace("|","\n"),
								120, 168, 2);
						}
					}
				}
				
				// The result panel needs SceneTimeMax>0, which also keeps the bar divisions below
				// from dividing by zero. For lessons, l counts the subjects with gains, and a
				// single subject row moves down from y=160 to 168.
				if(GameForm.SceneTimeMax > 0){
					if(GameForm.ZyugyoIndex >= 0){
						l = 0;
						for (j = 0; j < 5; ++j){
							if(GameForm.ZyugyoKamokuUp[GameForm.ZyugyoIndex][j] > 0){
								l++;
							}
						}
						y = 160;
						if(l == 1){
							y = 168;
						}
						k = 0;
						for (j = 0; j < 5; ++j){
							if(GameForm.ZyugyoKamokuUp[GameForm.ZyugyoIndex][j] > 0){
								g.DrawImage(GameForm.imgDataIcon,
									38, y+16*k, 0 + 23 * j, 32, 23, 13);
								
								
								// Slot 0 is skipped: only slots 1..HumanSceneMax-1 that are linked
								// to a human get values. Before Max+20 gains are revealed, from
								// Max+20 to Max+30 nothing is drawn, and from Max+31 the current
								// CallKamokuNow value is shown, because the earlier check also
								// catches Max+30.
								for (i = 0; i < GameForm.HumanSceneMax - 1; ++i){
									if(GameForm.HumanSceneHuman[1 + i] >= 0){
										if(GameForm.SceneTimeNow
											>= GameForm.SceneTimeMax + 20
											&& GameForm.SceneTimeNow
											<= GameForm.SceneTimeMax + 30){
											continue;
										}else if(GameForm.SceneTimeNow
											>= GameForm.SceneTimeMax + 30){
											GameForm.DrawYen(g, GameForm.HumanSceneX[1 + i] / 10,
												y+2+16*k,
												GameForm.CallKamokuNow(
												GameForm.HumanZyumin[
												GameForm.HumanSceneHuman[1 + i]], j),
												0, -1,1);
										}else{
											// Each gain is revealed upward through a clip that
											// grows 2 px per tick, up to 12 px tall.
											a = GameForm.HumanSceneUpTime[1 + i][j] * 2;
											if(a > 12){
												a = 12;
											}
											
										  g.SetClip(0, y+2+16*k+12 - a, 240, a);
											if(GameForm.HumanPlusPara[
												GameForm.HumanSceneHuman[1 + i]][j] != 0){
												GameForm.DrawYen(g, GameForm.HumanSceneX[1 + i] / 10,
													y+2+16*k+12 - a,
													GameForm.HumanPlusPara[GameForm.HumanSceneHuman[
													1 + i]][j], 2, -1);
											}
											g.ClearClip();
										}
									}
								}

								k++;
							}
						}
						
						g.SetColor(60,100,200);
						
						// The bar fill is i*102/SceneTimeMax, with i capped at the maximum. For
						// example, Max=60 and Now=30 give 51 px.
						if(GameForm.SceneTimeNow < GameForm.SceneTimeMax + 20){
							g.DrawImage(GameForm.imgInterface, 69, 196, 0, 102, 102, 9);
							i = GameForm.SceneTimeNow;
							if(i > GameForm.SceneTimeMax){
								i = GameForm.SceneTimeMax;
							}
							g.DrawImage(GameForm.imgInterface, 69, 197,
								0, 111, i * 102 / GameForm.SceneTimeMax, 8);
						}else if(GameForm.SceneTimeNow >= GameForm.SceneTimeMax + 20
							&& GameForm.SceneTimeNow <= GameForm.SceneTimeMax + 30){
						}else if(GameForm.SceneTimeNow >= GameForm.SceneTimeMax + 30){
							// The wipe height grows 2 px per tick after SceneTimeMax+30 and stops
							// at 16 px.
							a = (GameForm.SceneTimeNow - (GameForm.SceneTimeMax + 30)) * 2 + 2;
							if(a > 16){
								a = 16;
							}
							k = 0;
							l = 0;
							// The class average sums five CallKamokuNow values per member of
							// building BillIndex and divides by the member count, falling back to
							// 0 for an empty building. For example, totals 250 and 270 give 260,
							// and 260 minus a previous ZyugyoZenkaiKamoku of 255 shows +5.
							// HumanIndex is left set to the last member.
							for (j = 0; j < GameForm.BillInMax[GameForm.BillIndex]; ++j){
    							if(GameForm.BillHuman[
    								GameForm.BillIndex][j] >= 0){
    								GameForm.HumanIndex = GameForm.BillHuman[
    									GameForm.BillIndex][j];
    								for (i = 0; i < 5; ++i){
    									k += GameForm.CallKamokuNow(
    										GameForm.HumanZyumin[GameForm.HumanIndex], i);
    								}
    								l++;
								}
							}
							if(l > 0){
								k /= l;
							}else{
								k = 0;
							}
							i = k - GameForm.ZyugyoZenkaiKamoku;
							
							// The change line is revealed upward through a clip whose top is
							// 209-a, and it reaches its full 16 px after seven ticks.
							g.SetClip(0, 209 - a, 240, a);
							if(i == 0){
								g.SetColor(30, 30, 30);
								g.DrawString("平均学力の変化はありません",
						        	120, 221 - a - 12,2);
							}else{
								g.SetColor(30, 30, 30);
								g.DrawString("クラスの平均学力", 60, 221 - a - 12);
								g.DrawImage(GameForm.imgMain,
									177, 214 - a, 0, 138, 15, 16);
								GameForm.DrawYen(g, 176, 211 - a, i, 0, 1);
							}
							g.ClearClip();
						}
					}else if(GameForm.KadaiIndex >= 0){
						g.SetColor(60,100,200);
						if(GameForm.SceneCount == 0){
							
							if(GameForm.SceneTimeNow < GameForm.SceneTimeMax){
								g.DrawString(LT("『<0>』の試験中",
									LT(GameForm.KadaiName[GameForm.KadaiIndex][GameForm.KadaiLevelNow[GameForm.KadaiIndex]])),
									120, 169, 2);
							}else if(GameForm.SceneTimeNow < GameForm.SceneTimeMax + 20){
								g.DrawString("挑戦終了",
									120, 169, 2);
							}else{
								g.DrawString("結果の発表です…",
									120, 169, 2);
							}
						}else if(GameForm.KadaiSuccessOK == 1){
							g.SetColor(30,30,30);
							g.DrawString("おめでとう!!合格です!!",
						        	120, 169, 2);
						}else{
							g.SetColor(255,30,30);
							g.DrawString("不合格でした",
						        	120, 169, 2);
						}
						g.DrawImage(GameForm.imgInterface, 69, 188, 0, 102, 102, 9);
						i = GameForm.SceneTimeNow;
						if(i > GameForm.SceneTimeMax){
							i = GameForm.SceneTimeMax;
						}
						g.DrawImage(GameForm.imgInterface, 69, 189,
							0, 111, i * 102 / GameForm.SceneTimeMax, 8);
					}else if(GameForm.ChosenIndex >= 0){
						if(GameForm.SceneTimeNow == 0){
							g.DrawString("挑戦する",
								120, 169, 2);
						}else{
							g.DrawImage(GameForm.imgInterface, 69, 188, 0, 102, 102, 9);
							i = GameForm.SceneTimeNow;
							if(i > GameForm.SceneTimeMax){
								i = GameForm.SceneTimeMax;
							}
							g.DrawImage(GameForm.imgInterface, 69, 189,
								0, 111, i * 102 / GameForm.SceneTimeMax, 8);
						}
					}
				}
				// While FormUnload is positive, a small marker blinks, visible every other 6-tick
				// period.
				if(GameForm.FormUnload > 0){
					if(GameForm.KeyAnimeT / 6 % 2 == 0){
						g.DrawImage(GameForm.imgMain, 208, 213, 60, 0, 6, 3);
					}
				}
				surface.GameView.AddTouch(2);
			}
			// Text is paged six lines at a time, so the page count is (KaiwaMax-1)/6+1. For
			// example, KaiwaMax=13 gives 3 pages. Lines at or past KaiwaMax are left blank.
			if(GameForm.ModeForm == 35){
				GameForm.DrawWindow(g, 192, 186, 11, LT("校内新聞")
					+ " " + (GameForm.KaiwaPage + 1) + "/" + ((GameForm.KaiwaMax - 1) / 6 + 1));
				surface.GameView.AddTouch(2);
				g.DrawImage(GameForm.imgMain, 34 - GameForm.KeyAnimeT / 4 % 3, 44, 20, 0, 4, 8);
				g.DrawImage(GameForm.imgMain, 202 + GameForm.KeyAnimeT / 4 % 3, 44, 16, 0, 4, 8);
				surface.GameView.AddTouch(g, 1, 34 - GameForm.KeyAnimeT / 4 % 3, 47, apdat_.resCom_.seb[0], 3, 16);
				surface.GameView.AddTouch(g, 1, 202 + GameForm.KeyAnimeT / 4 % 3, 47, apdat_.resCom_.seb[0], 1, 18);
				g.DrawImage(GameForm.imgInterface, 27, 61, 0, 119, 186, 28);
				
				g.SetColor(60,100,200);
				g.DrawString(GameForm.NewsTitle,120, 68,2);
				
				GameForm.DrawBox(g, 31, 90, 209, 216);
				g.SetColor(0, 0, 60);
				for (j = 0; j < 6; ++j){
					if(GameForm.KaiwaMax > GameForm.KaiwaPage * 6 + j){
						g.DrawString(LF(",-2"), 
							GameForm.KaiwaLine[GameForm.KaiwaPage * 6 + j],
							42, 114 + 18 * j - 12);
					}
				}
			}
			// Mode 37 reuses the mode 31 scroll scheme over List. Its row touches carry the
			// absolute index, and the row highlight follows StatusY.
			if(GameForm.ModeForm == 37){
				GameForm.DrawWindow(g, 220, 170, 11, "進学就職試験の結果");
				GameForm.DrawBox(g, 17, 85, 219, 195);
				
				if(GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_){
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				surface.GameView.AddTouch(g, 12, 219, 86, 3, 107, 0x040000,
					TouchOption.Create(new int[]{GameForm.ListMax,6,0x020000}).Flag(4));
				g.SetColor(159, 189, 255);
				g.FillRect(24,106 + 16 * GameForm.StatusY - 13, 189, 14);
				
				g.SetColor(60,100,200);
				g.DrawString("進路",114,70);
				g.DrawString("結果",208,70,4);
				
				if(GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_){
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				for(j=0;j<6;j++){
					g.SetColor(30, 30, 30);
					if(GameForm.FormY + j < GameForm.ListMax){
						surface.GameView.AddTouch(g, 11,
							24, 106 + 16 * j - 13, 189, 14, 0x020000 | (scrollValue_ + j),TouchOption.Create().Margin(20,20,0,0));
						
						// Each row clips its face to 16x18, its name to x 44..109 and its dream to
						// x 112..177, so long text cannot run into the next column.
						g.SetClip(27, 94 + 16 * j - 13 + 12 - 4, 16, 18);
						GameForm.DrawHuman(g, 27,94 + 16 * j - 13 + 12 - 4 ,
							GameForm.HumanFace[
							GameForm.List[GameForm.FormY + j]],
							GameForm.HumanBody(
							GameForm.List[GameForm.FormY + j]), 3);
						g.ClearClip();
							g.SetColor(30, 30, 30);
							
							g.SetClip(44,
								0, 55+11, 240);
							g.DrawString(
								LF("11,-2,+1"),
								GameForm.ZyuminName[
								GameForm.HumanZyumin[GameForm.List[GameForm.FormY + j]]],
								48,
								106 + 16 * j - 12);
							g.SetClip(112,
								0, 55+11, 240);
							g.DrawString(
								LF("11,,+1"),
								LT(GameForm.DreamName[
								GameForm.HumanDream[GameForm.List[GameForm.FormY + j]]]),
								114,
								106 + 16 * j - 12);
							g.ClearClip();
							// The result stamp depends on HumanGokakuDream and on language. Each
							// language uses its own source cell, width and x for the stamp.
							if(GameForm.HumanGokakuDream[
								GameForm.List[GameForm.FormY + j]] == 1){
								if(MyFormBase.Jp()){
									g.DrawImage(GameForm.imgMain,
										186, 106 + 16 * j - 11,
										73, 179, 21, 11);
								}else{
									g.DrawImage(GameForm.imgMain,
										186, 106 + 16 * j - 11,
										73, 179, 26, 11);
								}
							}else{
							  if(MyFormBase.Jp()){
									g.DrawImage(GameForm.imgMain,
										180, 106 + 16 * j - 11,
										95, 179, 31, 11);
								}else{
									g.DrawImage(GameForm.imgMain,
										191, 106 + 16 * j - 11,
										100, 179, 20, 11);
								}
							}
					}
				}
				
				g.SetColor(30, 30, 30);
				// The rate line is drawn only when the list has entries, and SchoolZenkaiGokakuPer
				// is cast to long before formatting.
				if(GameForm.ListMax > 0){
					g.DrawString(LT("合格率 <0>％", (long)GameForm.SchoolZenkaiGokakuPer), 212, 198, 4);
				}
			}
		}
    }
}
