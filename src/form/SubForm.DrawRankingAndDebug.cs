/*
 * Draws one of four screens into the graphics context `g`, chosen by the value of
 * `GameForm.ModeForm`: 91 is the local high score page, 100 is the net ranking pages, 98 is a
 * debug viewer for human sprites and 99 is a debug menu window. Every value drawn is read from
 * static fields on `GameForm`. The only writes are in the second debug menu page, which rebuilds
 * `TList` and `TListMax`. `KeyAnimeT` acts as a shared tick counter. Dividing it and taking a
 * modulo gives each blinking marker, walk cycle and moving figure its own rate. The mode blocks
 * are separate `if` statements, but since `ModeForm` holds one value, at most one of them draws
 * per call.
 */
using kairo.unity.ui;
using kairo.unity.util;

namespace form {
public partial class SubForm : MyFormBase{
	/// <summary>
	/// Later calls paint over earlier ones, so the order of the draw calls inside each block
	/// decides what sits on top.
	/// </summary>
	private void DrawRankingAndDebug(Graphics g){

		// These are shared scratch variables. In the sprite viewer `id` first holds a frame number
		// and later the x origin of the settings list, and `j` holds that list's y origin.
		int i,j,id;
		var font = g.GetFont(null);

		// `StatusX` is 0 or 1 and picks which of the two records is shown. The title shows it as
		// 1/2 or 2/2.
		if(GameForm.ModeForm==91){
			GameForm.DrawWindow(g ,200,170,0,LT("ハイスコア")+" "+(GameForm.StatusX+1)+"/2");
			// The two marker images move in mirror image. `KeyAnimeT/4%3` steps through 0, 1, 2
			// once every 4 ticks, so the left one sits at x 42, 41, 40 while the right one sits at
			// 192, 193, 194.
			g.DrawImage(GameForm.imgMain,
				42-GameForm.KeyAnimeT/4%3,
				39,20,0,4,8);
			g.DrawImage(GameForm.imgMain,
				GameForm.KeyAnimeT/4%3+192,
				39,16,0,4,8);
			// The touch areas use the same animated x as the images drawn above, so the tap
			// targets move with them. Their y is 42, not the drawn 39.
			surface.GameView.AddTouch(g,1 ,
					42-GameForm.KeyAnimeT/4%3 ,42 ,apdat_.resCom_.seb[0] ,3,16);
			surface.GameView.AddTouch(g,1 ,
					GameForm.KeyAnimeT/4%3+192 ,42 ,apdat_.resCom_.seb[0] ,1,18);
				
			// The filled rectangle is 182 by 82 at (29,79), and the 180 by 80 event image is drawn
			// one pixel inside it. This leaves a one-pixel border on every side.
			g.SetColor(70,84,79);
			g.FillRect(29,79,182,85-3);
			g.DrawImage(GameForm.imgEvent[2],
				29+1,80,
				0,0,180,80);

			g.SetColor(60,100,200);
			if(GameForm.StatusX==0){
				g.DrawString("クリアポイント",120,60,2);
			}else{
				g.DrawString("10年までの最高資金",120,60,2);
			}

			g.SetColor(0,0,60);
			// A record value of 0 means there is no record, so the placeholder text replaces the
			// name.
			if(GameForm.KirokuSuzi[GameForm.StatusX]==0){
				g.DrawString("記録がありません",120,166,2);
			}else{
				g.DrawString(GameForm.KirokuName[GameForm.StatusX],120,166,2);
			}
			
			// A figure and speech balloon appear only for a positive record. The frame is 6 plus a
			// `WalkAnime` entry, and that entry index advances every 6 ticks through 4 slots.
			// Record 0 draws face 0, body 0 and balloon 21; record 1 draws face 23, body 1 and
			// balloon 27.
			if(GameForm.KirokuSuzi[GameForm.StatusX]>0){
				if(GameForm.StatusX==0){
					GameForm.DrawHuman(g ,112+0,120,
						0,0,6+GameForm.WalkAnime[GameForm.KeyAnimeT/6%4]);
					GameForm.DrawFuki(g ,120 ,120-24,21);
				}else{
					GameForm.DrawHuman(g ,112+0,120,
						23,1,6+GameForm.WalkAnime[GameForm.KeyAnimeT/6%4]);
					GameForm.DrawFuki(g ,120 ,120-24,27);
				}
			}
			// The same-sized cut of `imgYorokobi` is drawn at x 50 and x 174 on the same row,
			// taken from two source rows 90 apart.
			g.DrawImage(GameForm.imgYorokobi,
				50,153-27,
				153,0,18,31);
			g.DrawImage(GameForm.imgYorokobi,
				174+0,153-27,
				153,90,18,31);
			
			// Record 0 is a point count formatted with `JG`. Record 1 is a money amount formatted
			// with `YEN`.
			g.SetColor(200,100,60);
			if(GameForm.StatusX==0){
				// For zh-CN the number and the 点 unit are drawn as two strings, with the number
				// placed 12 pixels left of the unit. Other languages instead substitute the `JG`
				// text into the `<0>` slot of the localized pattern.
				if(Language.GetLanguageCode()=="zh-CN"){
					g.DrawString(GameForm.JG(GameForm.KirokuSuzi[GameForm.StatusX]),190-12,184,4);
					g.DrawString("点",190,184,4);
				}else{
					g.DrawString(StringUtil.Replace(LT("<0>P"),GameForm.JG(GameForm.KirokuSuzi[GameForm.StatusX])),190,184,4);
				}
			}else{
				g.DrawString(YEN(GameForm.KirokuSuzi[GameForm.StatusX]),190,184,4);
			}
			g.SetColor(60,100,200);
			g.DrawString("ﾊｲｽｺｱ",50,184);
		}

		//------------------------ランキング
		if(GameForm.ModeForm==100){
			// `NetPage` picks the sub-page. 0 shows the own record and a two-option menu, 1 asks
			// for the period, 2 lists ranking entries and 3 shows the own rank for each period.
			// Any other value draws nothing in this mode.
			if(GameForm.NetPage==0){
				GameForm.DrawWindow(g ,180,180,0,"Netランキング "+(GameForm.StatusX+1)+"/2");

				g.DrawImage(GameForm.imgMain,
					42-GameForm.KeyAnimeT/4%3,
					35,20,0,4,8);
				g.DrawImage(GameForm.imgMain,
					GameForm.KeyAnimeT/4%3+192,
					35,16,0,4,8);
				GameForm.DrawBox(g ,39,39+18,201,202);

				g.SetColor(0,0,60);
				g.SetColor(60,100,200);
				if(GameForm.StatusX==0){
					g.DrawString("クリアポイント",120,76,2);
					g.SetColor(0,0,60);
					// A positive record with `KirokuTouroku[StatusX]` still 0 gets the (未登録)
					// suffix. Otherwise the plain name is shown.
					if(GameForm.KirokuSuzi[0]==0){
						g.DrawString("記録がありません",120,102,2);
					}else if(GameForm.KirokuTouroku[GameForm.StatusX]==0&&GameForm.KirokuSuzi[0]>0){
						g.DrawString(GameForm.KirokuName[0]+"(未登録)",120,102,2);
					}else{
						g.DrawString(GameForm.KirokuName[0],120,102,2);
					}
					g.SetColor(200,100,60);
					g.DrawString(GameForm.JG(GameForm.KirokuSuzi[0])+"币",190-10,126,4);
					g.SetColor(60,100,200);
					g.DrawString("ﾊｲｽｺｱ",60,126);
				}else{
					g.DrawString("10年までの最高資金",120,76,2);
					g.SetColor(0,0,60);
					if(GameForm.KirokuSuzi[1]==0){
						g.DrawString("記録がありません",120,102,2);
					}else if(GameForm.KirokuTouroku[GameForm.StatusX]==0&&GameForm.KirokuSuzi[1]>0){
						g.DrawString(GameForm.KirokuName[GameForm.StatusX]+"(未登録)",120,102,2);
					}else{
						g.DrawString(GameForm.KirokuName[GameForm.StatusX],120,102,2);
					}
					g.SetColor(200,100,60);
					g.DrawString(YEN(GameForm.KirokuSuzi[1]),190-10,126,4);
					g.SetColor(60,100,200);
					g.DrawString("ﾊｲｽｺｱ",60,126);
				}

				// While `NetTime` is 0 the option menu is drawn. Any other value replaces the menu
				// with the 通信中 text.
				if(GameForm.NetTime==0){
					GameForm.DrawBox(g ,51+9,150,181+0,190);
					// The bar's top is 155+16*StatusY. StatusY 0 gives y 155 and StatusY 1 gives y
					// 171, each one pixel above its row's text.
					g.SetColor(175,175,255);
					// The highlight follows StatusY, stepping by 16 to stay on the two
					// option rows at y=156 and y=172.
					g.FillRect(62,141+16*GameForm.StatusY-2+8+8,
						117,14);
					g.SetColor(0,0,60);
					g.DrawString("自分の順位を表示",120,156,2);
					g.DrawString("ランキングを表示",120,172,2);
				}else{
					g.SetColor(0,0,0);
					g.DrawString("通信中",120,162,2);
				}
			}else if(GameForm.NetPage==1){
				if(GameForm.StatusX==0){
					GameForm.DrawWindow(g ,180,180,0,"クリアポイント");
				}else{
					GameForm.DrawWindow(g ,180,180,0,"10年までの最高資金");
				}
				GameForm.DrawBox(g ,39,39+18,201,202);

				// Two figures flank the question text. Faces 0 and 35 are used, bodies come from
				// `SeifukuKigae[0][0]` and `SeifukuKigae[1][0]`, and frames 3 and 6 are used.
				GameForm.DrawHuman(g ,52,77,
					0,
				  GameForm.SeifukuKigae[0][0],3);
				GameForm.DrawHuman(g ,174,77,
					1*35,
				  GameForm.SeifukuKigae[1][0],6);

				g.SetColor(0,0,60);
				g.DrawString("いつのﾗﾝｷﾝｸﾞ",84,80);
				g.DrawString("を見ますか？",84,96);
				if(GameForm.NetTime==0){
					// The bar's top equals the text y of the selected row. StatusY 2 gives 126+32
					// = 158, the 最近1ヶ月 row.
					GameForm.DrawBox(g ,70,122,181-10,201-9);
					g.SetColor(175,175,255);
					// The highlight steps by 16 per StatusY, the spacing of the four
					// period rows.
					g.FillRect(72,126+16*GameForm.StatusY,
						97,14);
					g.SetColor(0,0,60);
					// No anchor argument is passed here, so the x values are chosen by hand: 108
					// for the two-character labels and 93 for the longer ones.
					g.DrawString("今日"					 ,108,126);
					g.DrawString("最近1週間"	 ,93,142);
					g.DrawString("最近1ヶ月"  ,93,158);
					g.DrawString("歴代"				,108,174);
				}else{
					g.SetColor(0,0,0);
					g.DrawString("通信中",102,154);
				}
			}else if(GameForm.NetPage==2){
				if(GameForm.StatusX==0){
					GameForm.DrawWindow(g ,180,236,0,"クリアポイント");
				}else{
					GameForm.DrawWindow(g ,180,236,0,"10年までの最高資金");
				}

				// The clip limits drawing to rows 23 through 41, so only the upper part of each
				// figure shows in the header strip. `ClearClip` must run before the box and list
				// are drawn, or they would be cut to that strip too.
				g.SetClip(0,23,240,19);
				GameForm.DrawHuman(g ,57,23,
					0,
				  GameForm.SeifukuKigae[0][0],3);
				GameForm.DrawHuman(g ,164,23,
					1*35,
				  GameForm.SeifukuKigae[1][0],6);
				g.ClearClip();

				GameForm.DrawBox(g ,39,39+3,201,230);

				g.SetColor(0,0,0);
				// `NetMode` 0 to 3 follows the same order as the period rows on page 1. Any other
				// value leaves the header without a label.
				if(GameForm.NetMode==0){
					g.DrawString("今日",120,24+3,2);
				}else if(GameForm.NetMode==1){
					g.DrawString("最近1週間",120,24+3,2);
				}else if(GameForm.NetMode==2){
					g.DrawString("最近1ヶ月",120,24+3,2);
				}else if(GameForm.NetMode==3){
					g.DrawString("歴代",120,24+3,2);
				}

				if(GameForm.NetTime==0){

					// The upper marker appears only when `NetPageNow` is above 0, and the lower
					// one only when `NetPageNext` is 0 or more. Both bob by 2 pixels per step
					// every 6 ticks, the upper at y 48, 46, 44 and the lower at 221, 223, 225.
					if(GameForm.NetPageNow>0){
						g.DrawImage(GameForm.imgMain ,
							202,48-GameForm.KeyAnimeT/6%3*2,
							54,0,6,3);
					}
					if(GameForm.NetPageNext>=0){
						g.DrawImage(GameForm.imgMain ,
							202,221+GameForm.KeyAnimeT/6%3*2,
							60,0,6,3);
					}

					// Entries are 28 pixels apart, and the row count comes from `NetListName`, so
					// `NetListKazu` needs at least as many entries. For row 0 the band spans y 58
					// to 72, the name sits at y 53 and the value at y 67, right of x 190.
					for(i=0;i<GameForm.NetListName.Length;i++){
						g.SetColor(240,240,240);
						g.FillRect(55,58+28*i,
							127,15);
						g.SetColor(0,0,60);
						g.DrawString(GameForm.NetListName[i],48,60+28*i+4+1-12);
						// Record 0 values get the 币 unit and record 1 values get 円.
						if(GameForm.StatusX==0){
							g.DrawString(GameForm.NetListKazu[i]+"币"
									,190,74+28*i+4+1-12,4);
						}else{
							g.DrawString(GameForm.NetListKazu[i]+"円"
									,190,74+28*i+4+1-12,4);
						}
					}
				}else{
					g.SetColor(0,0,0);
					g.DrawString("通信中",120,127,2);
				}
			}else if(GameForm.NetPage==3){
				// Only the window title depends on `StatusX` here. The rank values come from
				// `NetListKazu[0]` to `[3]` in the same period order as the labels, so the list
				// needs at least four entries.
				if(GameForm.StatusX==0){
					GameForm.DrawWindow(g ,180,180,0,"クリアポイント");
				}else{
					GameForm.DrawWindow(g ,180,180,0,"10年までの最高資金");
				}

				GameForm.DrawBox(g ,39,39+33,201,183+19);

				g.SetClip(0,53,240,19);
				GameForm.DrawHuman(g ,47,53,
					0,
					GameForm.SeifukuKigae[0][0],3);
				GameForm.DrawHuman(g ,174,53,
					1*35,
					GameForm.SeifukuKigae[1][0],6);
				g.ClearClip();

				g.SetColor(0,0,60);
				// The shorter period labels are padded with leading spaces so they line up with
				// the longer ones at x 102.
				g.DrawString("順位",108,56);
				g.DrawString("     今日"			,102,92,4);
				g.DrawString("最近1週間"	,102,118,4);
				g.DrawString("最近1ヶ月"	,102,144,4);
				g.DrawString("     歴代"	 ,102,170,4);
				g.DrawString(GameForm.NetListKazu[0],152,92,2);
				g.DrawString(GameForm.NetListKazu[1],152,118,2);
				g.DrawString(GameForm.NetListKazu[2],152,144,2);
				g.DrawString(GameForm.NetListKazu[3],152,170,2);
			}
		}

		//------------------------人の絵の確認
		if(GameForm.ModeForm==98){
			// `DebugScrollBar` picks one of the pages 0 to 5 handled below. The scroll bar is
			// passed the current page and 6.
			GameForm.DrawWindow(g ,236 ,232,0,"ﾃﾞﾊﾞｯｸﾞ 人の絵の確認");
			GameForm.DrawBox(g ,8,28,232,228);
			GameForm.DrawScrollBarY(g ,232,33,192 ,1 ,GameForm.DebugScrollBar,6);

			// The first 12 frames form 3 columns and 4 rows, with `i%3` as the column and `i/3` as
			// the row. Frame 5 lands at x 16+32 = 48, y 40+29 = 69. When `DebugHumanAlpha` is 1,
			// each figure also gets a `DrawHuman2` overlay with a trailing 0.
			if(GameForm.DebugScrollBar==0){
				for(i=0;i<12;i++){
					GameForm.DrawHuman(g ,16+16*(i%3) ,40+29*(i/3) ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,i);
					if(GameForm.DebugHumanAlpha==1){
						GameForm.DrawHuman2(g ,16+16*(i%3) ,40+29*(i/3) ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,i ,0);
					}
				}

				// Frames 12 to 19 form 2 columns and 4 rows starting at x 64, using the same 16 by
				// 29 spacing.
				for(i=0;i<8;i++){
					GameForm.DrawHuman(g ,64+16*(i%2) ,40+29*(i/2) ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,12+i);
					if(GameForm.DebugHumanAlpha==1){
						GameForm.DrawHuman2(g ,64+16*(i%2) ,40+29*(i/2) ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,12+i ,0);
					}
				}

				// Frames 20 to 27 fill the next 2-column block at x 96.
				for(i=0;i<8;i++){
					GameForm.DrawHuman(g ,96+16*(i%2) ,40+29*(i/2) ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,20+i);
					GameForm.DrawHuman(g ,96+16*(i%2) ,40+29*(i/2) ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,20+i);
					if(GameForm.DebugHumanAlpha==1){
						GameForm.DrawHuman(g ,96+16*(i%2) ,40+29*(i/2) ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,20+i ,0);
						GameForm.DrawHuman(g ,96+16*(i%2) ,40+29*(i/2) ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,20+i ,0);
					}
				}

				// Frames 36 to 43 fill the block at x 128.
				for(i=0;i<8;i++){
					GameForm.DrawHuman(g ,128+16*(i%2) ,40+29*(i/2) ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,36+i);
					if(GameForm.DebugHumanAlpha==1){
						GameForm.DrawHuman2(g ,128+16*(i%2) ,40+29*(i/2) ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,36+i ,0);
					}
				}

				// Frames 28 to 35 form one row at y 160, 16 pixels apart.
				for(i=0;i<8;i++){
					GameForm.DrawHuman(g ,16+16*i ,160,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,28+i);
					if(GameForm.DebugHumanAlpha==1){
						GameForm.DrawHuman2(g ,16+16*i ,160 ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,28+i ,0);
					}
				}
				// Frames 44 to 47 each get a fixed position of their own.
				GameForm.DrawHuman(g ,120,190,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,44);
				GameForm.DrawHuman(g ,150,190,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,45);
				GameForm.DrawHuman(g ,180,40,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,46);
				GameForm.DrawHuman(g ,200,40,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,47);

				// The frame sequence 6, 30, 6, 31 repeats, advancing every 2 ticks. `id` is used
				// only for the `DrawHuman2` overlay at (180,40).
				id=0;
				if(GameForm.KeyAnimeT/2%4==0){
					id=6;
				}else if(GameForm.KeyAnimeT/2%4==1){
					id=30;
				}else if(GameForm.KeyAnimeT/2%4==2){
					id=6;
				}else if(GameForm.KeyAnimeT/2%4==3){
					id=31;
				}
				// The frame is the direction times 3 plus a walk-cycle entry. Direction 2 starts
				// from frame 6, and the `WalkAnime` index advances every 3 ticks.
				GameForm.DrawHuman(g ,206,70,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,
						GameForm.DebugHumanDirec*3+GameForm.WalkAnime[GameForm.KeyAnimeT/3%4]);
				if(GameForm.DebugHumanAlpha==1){
					GameForm.DrawHuman2(g ,180,40,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,id,0);
				}

				// The frame sequence 18, 32, 33 repeats, advancing every 4 ticks.
				id=0;
				if(GameForm.KeyAnimeT/4%3==0){
					id=18;
				}else if(GameForm.KeyAnimeT/4%3==1){
					id=32;
				}else if(GameForm.KeyAnimeT/4%3==2){
					id=33;
				}
				GameForm.DrawHuman(g ,180,70,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,id);
				if(GameForm.DebugHumanAlpha==1){
					GameForm.DrawHuman2(g ,180,70,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,id,0);
				}

				// Each of these two figures flips between two frames every 3 ticks: 32 and 33 at x
				// 180, 34 and 35 at x 200.
				if(GameForm.KeyAnimeT/3%2==0){
					GameForm.DrawHuman(g ,180,110,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,32);
				}else{
					GameForm.DrawHuman(g ,180,110,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,33);
				}
				if(GameForm.KeyAnimeT/3%2==0){
					GameForm.DrawHuman(g ,200,110,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,34);
				}else{
					GameForm.DrawHuman(g ,200,110,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,35);
				}
				if(GameForm.DebugHumanAlpha==1){
					if(GameForm.KeyAnimeT/3%2==0){
						GameForm.DrawHuman2(g ,180,110,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,32,0);
					}else{
						GameForm.DrawHuman2(g ,180,110,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,33,0);
					}
					if(GameForm.KeyAnimeT/3%2==0){
						GameForm.DrawHuman2(g ,200,110,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,34,0);
					}else{
						GameForm.DrawHuman2(g ,200,110,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,35,0);
					}
				}

				// `id` and `j` now hold the settings list origin (180,148), with rows 14 pixels
				// apart for face, body, direction, number toggle and alpha toggle. DebugStatusY 2
				// puts the bar at y 176, the direction row.
				id=180;
				j=148;
				g.SetColor(175,175,255);
				g.FillRect(id-2,j+14*GameForm.DebugStatusY,
								40,14);
				// The two markers sit 8 pixels left of and 40 pixels right of the list, moving 0
				// to 2 pixels every 2 ticks. Their y is j+2+14*DebugStatusY, which is j+2 when the
				// first row is selected.
				g.DrawImage(GameForm.imgMain ,
					GameForm.DebugStatusY==0?
						id-8-GameForm.KeyAnimeT/2%3
						:id-8-GameForm.KeyAnimeT/2%3,
					GameForm.DebugStatusY==0?
						j+2 :j+2+14*GameForm.DebugStatusY,
					20,0,4,8);
				g.DrawImage(GameForm.imgMain ,
					GameForm.DebugStatusY==0?
						id+36+4+GameForm.KeyAnimeT/2%3
						:id+36+4+GameForm.KeyAnimeT/2%3,
					GameForm.DebugStatusY==0?
						j+2 :j+2+14*GameForm.DebugStatusY,
					16,0,4,8);
				g.SetColor(0,0,0);
				g.DrawString("顔 "+GameForm.DebugFaceIndex,id+0 ,j+0);
				g.DrawString("体 "+GameForm.DebugBodyIndex,id+0 ,j+14+0);
				g.DrawString("向き "+GameForm.DebugHumanDirec,id+0 ,j+28+0);
				g.DrawString("体",16,202);

				// Gender labels exist only for `BodySeibetu` values 0, 1 and 2, and type labels
				// only for `BodySyurui` values 0 and 1. Other values leave the slot blank.
				// `DebugBodyIndex` must be a valid index into both arrays.
				if(GameForm.BodySeibetu[GameForm.DebugBodyIndex]==0){
					g.DrawString("男",28,202);
				}else if(GameForm.BodySeibetu[GameForm.DebugBodyIndex]==1){
					g.DrawString("女",28,202);
				}else if(GameForm.BodySeibetu[GameForm.DebugBodyIndex]==2){
					g.DrawString("特殊",28,202);
				}
				if(GameForm.BodySyurui[GameForm.DebugBodyIndex]==0){
					g.DrawString("生徒",60,202);
				}else if(GameForm.BodySyurui[GameForm.DebugBodyIndex]==1){
					g.DrawString("教員",60,202);
				}

				// Any `DebugVisNumber` other than 0 shows ON. `DebugHumanAlpha` is shown the same
				// way, but the overlays above appear only when it is exactly 1.
				if(GameForm.DebugVisNumber==0){
					g.DrawString("数字ｵﾌ",id+0,j+42+0);
				}else{
					g.DrawString("数字ON",id+0,j+42+0);
				}
				if(GameForm.DebugHumanAlpha==0){
					g.DrawString("ｱﾙﾌｧｵﾌ",id+0,j+56+0);
				}else{
					g.DrawString("ｱﾙﾌｧON",id+0,j+56+0);
				}
			}else if(GameForm.DebugScrollBar==1){
				// Frames 50 to 57 form 2 columns and 4 rows, 24 pixels apart horizontally and 30
				// vertically.
				GameForm.DrawHuman(g ,16 ,30 ,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,50);
				GameForm.DrawHuman(g ,40 ,30 ,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,51);
				GameForm.DrawHuman(g ,16 ,60 ,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,52);
				GameForm.DrawHuman(g ,40 ,60 ,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,53);
				GameForm.DrawHuman(g ,16 ,90 ,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,54);
				GameForm.DrawHuman(g ,40 ,90 ,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,55);
				GameForm.DrawHuman(g ,16 ,120 ,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,56);
				GameForm.DrawHuman(g ,40 ,120 ,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,57);

				// The two-frame animation runs while KeyAnimeT/4 modulo 12 is below
				// 11. It shows a single pose at exactly 11 and draws nothing above
				// it.
				if(GameForm.KeyAnimeT/4%12<11){
					GameForm.DrawHuman(g ,200,30,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
						,50+GameForm.KeyAnimeT/4%2);
				}else if(GameForm.KeyAnimeT/4%12==11){
					GameForm.DrawHuman(g ,200,30,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
						,12);
				}
				// Each of these four figures alternates every 4 ticks between two frames: 50 with
				// 12, 56 with 18, 53 with 14 and 54 with 16.
				if(GameForm.KeyAnimeT/4%2==0){
					GameForm.DrawHuman(g ,200,60,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,50);
				}else{
					GameForm.DrawHuman(g ,200,60,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,12);
				}
				if(GameForm.KeyAnimeT/4%2==0){
					GameForm.DrawHuman(g ,160,60,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,56);
				}else{
					GameForm.DrawHuman(g ,160,60,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,18);
				}
				if(GameForm.KeyAnimeT/4%2==0){
					GameForm.DrawHuman(g ,200,100,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,53);
				}else{
					GameForm.DrawHuman(g ,200,100,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,14);
				}
				if(GameForm.KeyAnimeT/4%2==0){
					GameForm.DrawHuman(g ,160,100,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,54);
				}else{
					GameForm.DrawHuman(g ,160,100,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,16);
				}

				GameForm.DrawHuman(g ,64,30,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,58);
				GameForm.DrawHuman(g ,88,30,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,59);
				GameForm.DrawHuman(g ,64,60,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,60);
				GameForm.DrawHuman(g ,88,60,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,61);
				GameForm.DrawHuman(g ,64,90,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,62);
				GameForm.DrawHuman(g ,88,90,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,63);
				GameForm.DrawHuman(g ,64,120,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,64);
				GameForm.DrawHuman(g ,88,120,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,65);
				GameForm.DrawHuman(g ,112,30,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,66);
				GameForm.DrawHuman(g ,136,30,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,67);

				// With t = `KeyAnimeT%50`, the first figure moves to (110+2t, 150-t) and the
				// second to (210-2t, 130+t). At t = 10 they sit at (130,140) and (190,140), and at
				// t = 50 both jump back to their starts. Their frames alternate every 4 ticks.
				GameForm.DrawHuman(g ,110+GameForm.KeyAnimeT/1%50*2,150-GameForm.KeyAnimeT/1%50,
					GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
					,50+GameForm.KeyAnimeT/4%2);
				GameForm.DrawHuman(g ,210-GameForm.KeyAnimeT/1%50*2,130+GameForm.KeyAnimeT/1%50,
					GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
					,54+GameForm.KeyAnimeT/4%2);

				// The two `imgBill[22]` copies are drawn after the moving figures, so they cover
				// them where they overlap. The rising figures drawn next stay on top.
				g.DrawImage(GameForm.imgBill[22] ,
					-2+0+0				,150+0 ,
						0,0,60,119);
				g.DrawImage(GameForm.imgBill[22] ,
					46				,150-0 ,
						0,0,60,119);

				// These four figures rise one pixel per tick from y 200 to 171 and then restart,
				// each alternating between two frames every 2 ticks.
				GameForm.DrawHuman(g ,16,200-GameForm.KeyAnimeT/1%30*1,
					GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
					,58+GameForm.KeyAnimeT/2%2);
				GameForm.DrawHuman(g ,40,200-GameForm.KeyAnimeT/1%30*1,
					GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
					,60+GameForm.KeyAnimeT/2%2);
				GameForm.DrawHuman(g ,64,200-GameForm.KeyAnimeT/1%30*1,
					GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
					,62+GameForm.KeyAnimeT/2%2);
				GameForm.DrawHuman(g ,88,200-GameForm.KeyAnimeT/1%30*1,
					GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
					,64+GameForm.KeyAnimeT/2%2);
				GameForm.DrawHuman(g ,132,80,
					GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
					,68);
			}else if(GameForm.DebugScrollBar==2){
				// Frames 70 to 93 form a 6 by 4 grid with columns 36 pixels apart and rows 48
				// apart. Each figure gets 0 and then the animated frame as its extra arguments.
				for(i=0;i<6;i++){
					// The last argument is the animation frame, cycling 0 to 2 every
					// 12 ticks.
					GameForm.DrawHuman(g ,20+36*i ,44 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
						,70+i ,0 ,GameForm.KeyAnimeT/12%3);
					GameForm.DrawHuman(g ,20+36*i ,92 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
						,76+i ,0 ,GameForm.KeyAnimeT/12%3);
					GameForm.DrawHuman(g ,20+36*i ,140 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
						,82+i ,0 ,GameForm.KeyAnimeT/12%3);
					GameForm.DrawHuman(g ,20+36*i ,188 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
						,88+i ,0 ,GameForm.KeyAnimeT/12%3);
				}
			}else if(GameForm.DebugScrollBar==3){
				//行列
				for(i=0;i<2;i++){
					// Frames 100 to 107 form 2 columns 50 pixels apart in 4 rows 48 apart, with
					// the extra frame argument fixed at 0.
					GameForm.DrawHuman(g ,30+50*i ,40 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,100+i ,0 ,0);
					GameForm.DrawHuman(g ,30+50*i ,88 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,102+i ,0 ,0);
					GameForm.DrawHuman(g ,30+50*i ,136 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,104+i ,0 ,0);
					GameForm.DrawHuman(g ,30+50*i ,184 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,106+i ,0 ,0);
				}

				for(i=0;i<2;i++){
					GameForm.DrawHuman(g ,130 ,30+28*i ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,110+i ,0 ,0);
					GameForm.DrawHuman(g ,160 ,30+28*i ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,112+i ,0 ,0);
				}
				for(i=0;i<2;i++){
					GameForm.DrawHuman(g ,132 ,84+28*i ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,114+i ,0 ,0);
					GameForm.DrawHuman(g ,164 ,84+28*i ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,116+i ,0 ,0);
				}
				for(i=0;i<3;i++){
					GameForm.DrawHuman(g ,132 ,141+26*i ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,118+i ,0 ,0);
					GameForm.DrawHuman(g ,164 ,141+26*i ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,121+i ,0 ,0);
				}
				// These two figures show the walk cycle on the groups starting at 118 and 121. The
				// `WalkAnime` index advances every 5 ticks.
				GameForm.DrawHuman(g ,196 ,141 ,
					GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,
					118+GameForm.WalkAnime[GameForm.KeyAnimeT/5%4] ,0 ,0);
				GameForm.DrawHuman(g ,196 ,167 ,
					GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,
					121+GameForm.WalkAnime[GameForm.KeyAnimeT/5%4] ,0 ,0);
			}else if(GameForm.DebugScrollBar==4){
				//許可の人
				for(i=0;i<2;i++){
					// Frames 130 to 137 form 2 columns 30 pixels apart in 4 rows 48 apart.
					GameForm.DrawHuman(g ,30+30*i ,40 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,130+i ,0 ,0);
					GameForm.DrawHuman(g ,30+30*i ,88 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,132+i ,0 ,0);
					GameForm.DrawHuman(g ,30+30*i ,136 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,134+i ,0 ,0);
					GameForm.DrawHuman(g ,30+30*i ,184 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,136+i ,0 ,0);
				}
				// The loop body runs once. Column x 90 flips each row between its two frames every
				// 6 ticks.
				for(i=0;i<1;i++){
					GameForm.DrawHuman(g ,90 ,40 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,130+GameForm.KeyAnimeT/6%2 ,0 ,0);
					GameForm.DrawHuman(g ,90 ,88 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,132+GameForm.KeyAnimeT/6%2 ,0 ,0);
					GameForm.DrawHuman(g ,90 ,136 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,134+GameForm.KeyAnimeT/6%2 ,0 ,0);
					GameForm.DrawHuman(g ,90 ,184 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,136+GameForm.KeyAnimeT/6%2 ,0 ,0);
				}
				// During the even 6-tick phases, frames 0, 3, 6 and 9 are drawn over the first two
				// columns, so those cells blink between the two pictures.
				if(GameForm.KeyAnimeT/6%2==0){
					for(i=0;i<2;i++){
						GameForm.DrawHuman(g ,30+30*i ,40 ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,0 ,0 ,0);
						GameForm.DrawHuman(g ,30+30*i ,88 ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,3 ,0 ,0);
						GameForm.DrawHuman(g ,30+30*i ,136 ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,6 ,0 ,0);
						GameForm.DrawHuman(g ,30+30*i ,184 ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,9 ,0 ,0);
					}
				}
				// Frames 140 to 151 form 3 columns 24 pixels apart in 4 rows 30 apart.
				for(i=0;i<3;i++){
					GameForm.DrawHuman(g ,120+24*i ,36 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,140+i ,0 ,0);
					GameForm.DrawHuman(g ,120+24*i ,66 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,143+i ,0 ,0);
					GameForm.DrawHuman(g ,120+24*i ,96 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,146+i ,0 ,0);
					GameForm.DrawHuman(g ,120+24*i ,126 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,149+i ,0 ,0);
				}
				// At x 200 each row shows the walk cycle on its 3-frame group. The `WalkAnime`
				// index advances every 8 ticks.
				for(i=0;i<3;i++){
					GameForm.DrawHuman(g ,200 ,36 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
						,140+GameForm.WalkAnime[GameForm.KeyAnimeT/8%4] ,0 ,0);
					GameForm.DrawHuman(g ,200 ,66 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
						,143+GameForm.WalkAnime[GameForm.KeyAnimeT/8%4] ,0 ,0);
					GameForm.DrawHuman(g ,200 ,96 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
						,146+GameForm.WalkAnime[GameForm.KeyAnimeT/8%4] ,0 ,0);
					GameForm.DrawHuman(g ,200 ,126 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex
						,149+GameForm.WalkAnime[GameForm.KeyAnimeT/8%4] ,0 ,0);
				}
				// Frames 152 to 155 are placed along one row at y 180.
				GameForm.DrawHuman(g ,120,180,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,152,0,0);
				GameForm.DrawHuman(g ,145,180,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,153,0,0);
				GameForm.DrawHuman(g ,175,180,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,154,0,0);
				GameForm.DrawHuman(g ,200,180,GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex,155,0,0);
			}else if(GameForm.DebugScrollBar==5){
				//屈折
				for(i=0;i<2;i++){
					// Frames 160 to 167 form 2 columns 40 pixels apart in 4 rows 50 apart.
					GameForm.DrawHuman(g ,30+40*i ,36 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,160+i ,0 ,0);
					GameForm.DrawHuman(g ,30+40*i ,86 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,162+i ,0 ,0);
					GameForm.DrawHuman(g ,30+40*i ,136 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,164+i ,0 ,0);
					GameForm.DrawHuman(g ,30+40*i ,186 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,166+i ,0 ,0);
				}
				// As on the previous page, frames 0, 3, 6 and 9 are drawn over these cells during
				// even 6-tick phases.
				if(GameForm.KeyAnimeT/6%2==0){
					for(i=0;i<2;i++){
						GameForm.DrawHuman(g ,30+40*i ,36 ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,0 ,0 ,0);
						GameForm.DrawHuman(g ,30+40*i ,86 ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,3 ,0 ,0);
						GameForm.DrawHuman(g ,30+40*i ,136 ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,6 ,0 ,0);
						GameForm.DrawHuman(g ,30+40*i ,186 ,
							GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,9 ,0 ,0);
					}
				}
				// Column x 110 flips each row between its two frames every 6 ticks.
				for(i=0;i<2;i++){
					GameForm.DrawHuman(g ,110 ,36 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,160+GameForm.KeyAnimeT/6%2 ,0 ,0);
					GameForm.DrawHuman(g ,110 ,86 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,162+GameForm.KeyAnimeT/6%2 ,0 ,0);
					GameForm.DrawHuman(g ,110 ,136 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,164+GameForm.KeyAnimeT/6%2 ,0 ,0);
					GameForm.DrawHuman(g ,110 ,186 ,
						GameForm.DebugFaceIndex ,GameForm.DebugBodyIndex ,166+GameForm.KeyAnimeT/6%2 ,0 ,0);
				}
			}
		}

		// This mode covers the full 240 by 240 area with a dark fill before drawing. The title
		// shows `DebugFormY` plus 1.
		if(GameForm.ModeForm==99){
			g.SetColor(30,30,30);
			g.FillRect(0,0,240,240);
			g.SetColor(255,255,255);
			g.DrawString("ﾃﾞﾊﾞｯｸﾞｳｨﾝﾄﾞｳ "+(GameForm.DebugFormY+1),120,12,2);
			// The selection bar is skipped only when `DebugFormY` is 99. Rows are 15 pixels apart
			// with text at y 38, 53, 68 and so on, and the bar starts 3 pixels above the text.
			// DebugStatusY 2 gives a bar at y 65 for the text at 68.
			if(GameForm.DebugFormY!=99){
				g.SetColor(65,65,145);
				g.FillRect(10,35+15*GameForm.DebugStatusY,220,15);
			}

			if(GameForm.DebugFormY==0){
				// Toggles `DM_On[0]` to `[2]` sit on the rows at y 53, 68 and 83. A value of 1
				// puts the red block at x 139 under ON, and 0 puts it at x 175 under OFF.
				for(i=0;i<3;i++){
					g.SetColor(145,65,65);
					g.FillRect(139+36*(1-GameForm.DM_On[i]),50+15*i,
						24,15);
					g.SetColor(255,255,255);
					g.DrawString("ON    OFF",142,65+15*i-12);
				}

				// `DM_On[4]` and `DM_On[5]` are 0 for the 消す entry. Otherwise the number shown is
				// the value minus 1, so `DM_On[4]` = 3 shows bgm2.
				if(GameForm.DM_On[4]==0){
					g.DrawString("< 消す >",70,98);
				}else{
					g.DrawString("< bgm"+(GameForm.DM_On[4]-1)+" >",70,98);
				}
				g.SetColor(255,255,255);
				if(GameForm.DM_On[5]==0){
					g.DrawString("< 消す >",70,113);
				}else{
					g.DrawString("< se" +(GameForm.DM_On[5]-1)+" >",70,113);
				}
				g.SetColor(255,255,255);
				g.DrawString("▼画像更新"			,20,38);
				g.DrawString("FPS表示"		,20,53);
				g.DrawString("メモリ表示"		,20,68);
				g.DrawString("処理の詳細"  	,20,83);
				g.DrawString("BGM"				,20,98);
				g.DrawString("効果音"		,20,113);
				g.DrawString("<<                      >>"		,20,128);
				// `DebugZougakuX` values 0 to 6 each have a label. Any other value leaves only the
				// arrow frame on that row.
				if(GameForm.DebugZougakuX==0){
					g.DrawString("資金増額" ,38,128);
				}else if(GameForm.DebugZougakuX==1){
					g.DrawString("研究ポイント満タン" ,38,128);
				}else if(GameForm.DebugZougakuX==2){
					g.DrawString("施設全部追加" ,38,128);
				}else if(GameForm.DebugZougakuX==3){
					g.DrawString("資金なし" ,38,128);
				}else if(GameForm.DebugZougakuX==4){
					g.DrawString("全員オーラ発生" ,38,128);
				}else if(GameForm.DebugZougakuX==5){
					g.DrawString("アイテム全所有" ,38,128);
				}else if(GameForm.DebugZougakuX==6){
					g.DrawString("行事準備呼び出し" ,38,128);
				}
				g.DrawString("<<                      >>"		,20,143);
				// `DebugEventX` works the same way, with labels for 0 to 6 only.
				if(GameForm.DebugEventX==0){
					g.DrawString("喜びイベント表示" ,38,143);
				}else if(GameForm.DebugEventX==1){
					g.DrawString("悲しみイベント表示" ,38,143);
				}else if(GameForm.DebugEventX==2){
					g.DrawString("教室イベント表示" ,38,143);
				}else if(GameForm.DebugEventX==3){
					g.DrawString("校門前イベント表示" ,38,143);
				}else if(GameForm.DebugEventX==4){
					g.DrawString("朝礼台イベント表示" ,38,143);
				}else if(GameForm.DebugEventX==5){
					g.DrawString("夏休みイベント表示" ,38,143);
				}else if(GameForm.DebugEventX==6){
					g.DrawString("冬休みイベント表示" ,38,143);
				}
				g.DrawString("<<                      >>"		,20,158);
				// `DebugEventStartX` 0 enables everything. Values 1 to 6 index `CarName` directly,
				// and 7 or more index `ActionName` after subtracting 7, so 9 shows
				// `ActionName[2]`.
				if(GameForm.DebugEventStartX==0){
					g.DrawString("移動 全有効" ,38,158);
				}else if(GameForm.DebugEventStartX>=1 && GameForm.DebugEventStartX<=6){
					g.DrawString("移動 "+GameForm.CarName[GameForm.DebugEventStartX]+" 有効" ,38,158);
				}else if(GameForm.DebugEventStartX>=7 ){
					g.DrawString("行動 "+GameForm.ActionName[GameForm.DebugEventStartX-7]+" 有効" ,38,158);
				}
				g.DrawString("人の絵の確認" ,38,173);
				g.DrawString("ﾌｷﾀﾞｼ("+GameForm.DebugFuki_+"/"+(GameForm.FukiMax-1)+")" ,38,188);

				// A null FukiText entry draws nothing. Indices below 10 are drawn by the
				// parameter balloon routines, not from their text. Odd indices use offset -10
				// instead of 10. Indices below 8 pass DebugFuki_/2 as the parameter, so 5
				// gives parameter 2 with offset -10. Text entries that are empty strings are
				// skipped.
				if(GameForm.FukiText[GameForm.DebugFuki_]!=null){
					j=188;
					if(GameForm.DebugFuki_<10){
						i=10;
						if((GameForm.DebugFuki_%2)==1){
							i=-10;
						}
						if(GameForm.DebugFuki_<8){
							GameForm.DrawFukiParam(g ,120+40,j ,GameForm.DebugFuki_/2 ,i);
						}else{
							GameForm.DrawFukiSeisyun(g ,120+40,j ,i);
						}
					}else if(GameForm.FukiText[GameForm.DebugFuki_]!=""){
						GameForm.DrawFuki(g ,120+40,j ,GameForm.DebugFuki_);
					}
				}
			}else if(GameForm.DebugFormY==1){
				// This page lists actions on rows 0 to 9. The selectable class sits on the row at
				// y 173, which is drawn after the last row at y 188.
				g.SetColor(255,255,255);
				g.DrawString("試験を呼び出す"				,38,38);
				g.DrawString("エンディングに突入"   ,38,53);
				g.DrawString("生徒数を最大にする"		,38,68);
				g.DrawString("学校の規模をアップ"  	,38,83);
				g.DrawString("課題全開"									,38,98);
				g.DrawString("進路全開"	,38,113);
				g.DrawString("人気ｽﾎﾟｯﾄ辞書全開"				,38,128);
				g.DrawString("マップを出力する"				,38,143);
				g.DrawString("オファーイベント"  ,38,158);
				g.DrawString("制服全開",38,188);
				// `TList` is rebuilt on every draw. The count resets to 0, then each index with
				// `ZyugyoEnabled` equal to 2 and `ZyugyoSyurui` equal to 1 or 2 is appended in
				// ascending order, so `TList` needs room for up to `ZyugyoMax` entries.
				GameForm.TListMax=0;
				for(i=0;i<GameForm.ZyugyoMax;i++){
					if(GameForm.ZyugyoEnabled[i]==2){
						if(GameForm.ZyugyoSyurui[i]==1 ||
								GameForm.ZyugyoSyurui[i]==2){
							GameForm.TList[GameForm.TListMax++]=i;
						}
					}
				}
				g.DrawString("<<                      >>"		,20,173);
				// `DebugZyugyoX` is a position in `TList`, not a raw index into the `Zyugyo`
				// arrays.
				g.DrawString(GameForm.ZyugyoName[GameForm.TList[GameForm.DebugZyugyoX]],38,173);
			}else if(GameForm.DebugFormY==2){
				g.SetColor(255,255,255);
				g.DrawString("<<                      >>"		,20,38);
				g.DrawString("<<                      >>"		,20,53);
				// The map size values share the arrow frames drawn on the first two rows.
				g.DrawString("マップX "+GameForm.MapMaxX,38,38);
				g.DrawString("マップY "+GameForm.MapMaxY,38,53);
				g.DrawString("非搭載:パン食い競争"  	,38,68);
				// TimeDay counts weeks, with 48 per year and 4 per month. TimeDay=53 shows year 2
				// and week 2, and the month is TimeDay/4 wrapped by 12, plus 1.
				g.DrawString((GameForm.TimeDay/48+1)+"年"			,38,83);
				g.DrawString((GameForm.TimeDay/4%12+1)+"月"  	,38,98);
				g.DrawString((GameForm.TimeDay%4+1)+"週"	,38,113);
				g.DrawString("<<                      >>"		,20,83);
				g.DrawString("<<                      >>"		,20,98);
				g.DrawString("<<                      >>"		,20,113);
				// This row has no arrow frame and no value, unlike the rows above it.
				g.DrawString("高速モードOPEN"			,38,128);
			}
		}
	}
  }
}
