/*
 * Draws one frame of the sub-window chosen by GameForm.ModeForm. Mode 22 shows exam results over
 * seven pages, mode 23 shows the operating budget by year, month or week, mode 25 shows an event
 * dialog with timed text reveal and an optional yes/no choice, and mode 26 shows the
 * applicant-change view. Nearly all state is read from static GameForm fields. StatusX selects the
 * page, and FormY and StatusY drive list scrolling, which is mirrored into this form's
 * scrollValue_ and select_. Touch regions are registered through surface.GameView.AddTouch as part
 * of the same draw pass.
 */
using System;
using System.Collections.Generic;
using kairo.unity;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.surface;

namespace form {
public partial class SubForm : MyFormBase {

	/** 描画処理[subモード] */
	void DrawExamAndBudget(Graphics g) {

		// These scratch variables are reused across branches; tmp is a swap slot in the exam sort
		// and a vertical text offset in the event dialog.
		int cnt1,cnt2,tmp;

		// The font is only read in mode 25, where line widths are measured to centre the dialog
		// text as a block.
		Font font=g.GetFont();
		if(GameForm.ModeForm==22){
			// 学力テスト
			GameForm.DrawWindow( g ,220,170,11 , LT("試験結果")+" "+(GameForm.StatusX+1)+"/7");

			surface.GameView.AddTouch( g,1,30-GameForm.KeyAnimeT/4%3, 53, 
						apdat_.resCom_.seb[0] ,3,16);
			surface.GameView.AddTouch( g,1,206+GameForm.KeyAnimeT/4%3, 53, 
						apdat_.resCom_.seb[0] ,1,18);

			GameForm.DrawBox( g,17,85,219,195);

			// rank is indexed by position in the sorted GameForm.List, not by human index.
			int		[]rank=new int[GameForm.HumanMax];
			// Each row of tempS belongs to one human: column 0 holds the five-subject total and
			// columns 1 to 5 hold the subject scores. A page with StatusX = n reads column n-1.
			int		[][]tempS=java.util.JTool.MakeArray<int[][]>(new int[]{GameForm.HumanMax,6});
			// ssoutenn uses the same column layout but sums over every listed student; these sums
			// feed the per-page averages.
			int		[]ssoutenn=new int[6];


			// GameForm.List is rebuilt on every draw, so its length counter starts again from zero
			// here.
			GameForm.ListMax=0;

			// 点数合計
			for(cnt1=0;cnt1<GameForm.HumanMax;cnt1++){
				// Only humans with HumanEnabled above 0 and HumanSyurui equal to 0 are scored and
				// listed. Their scores are looked up through HumanZyumin.
				if(GameForm.HumanEnabled[cnt1]>0 && GameForm.HumanSyurui[cnt1]==0){
					for(cnt2=0;cnt2<5;cnt2++){
						// 合計 + [科目][cnt2]
						tempS[cnt1][0] += GameForm.ZyuminTestTen[GameForm.HumanZyumin[cnt1]][cnt2];
						tempS[cnt1][cnt2+1]+=GameForm.ZyuminTestTen[GameForm.HumanZyumin[cnt1]][cnt2];
						ssoutenn[0]+=GameForm.ZyuminTestTen[GameForm.HumanZyumin[cnt1]][cnt2];
						ssoutenn[cnt2+1]+=GameForm.ZyuminTestTen[GameForm.HumanZyumin[cnt1]][cnt2];
					}
					GameForm.List[GameForm.ListMax++]=cnt1;
				}
			}
			if(GameForm.StatusX==0){
				surface.GameView.AddTouch( g, 12, 219, 86 , 3, 106, 1048576,
									TouchOption.Create( 1,1,0) );

				// 文字描画
				g.SetColor( 60,100,200);
				g.DrawString("← →で詳細が見られます",120,198,2);
				g.SetColor( 60,100,200);
				g.DrawString("試験の結果", 38, 70);   g.DrawString("前回比",202,70,4);
				for(cnt1=0;cnt1<5;cnt1++){
					g.SetColor( 60,100,200);
					g.DrawString(LF("11,-12,+1"), LT(GameForm.KamokuName[cnt1]), 38, 111+18*cnt1-12);
					g.SetColor( 30,30,30);
					if(GameForm.SchoolKamokuTest[cnt1][0]==0){
						g.DrawString(LF("11,,+1"), "--"+"点", 104, 111+18*cnt1-12,4);
					}
					else{
						g.DrawString(LF("11,,+1"), LT("<0>点",GameForm.SchoolKamokuTest[cnt1][0]), 104, 111+18*cnt1-12,4);
					}
					// カウンタ部分の描画
					g.DrawImage( GameForm.imgMain,110,111+18*cnt1-9,131,107,51,8);
					g.DrawImage( GameForm.imgMain,161,111+18*cnt1-9,131,107,1,8);
					// The bar width is score*52/101, so a score of 100 draws 51 pixels and fills
					// the 51-pixel background bar, while a score of 50 draws 25 pixels.
					g.DrawImage( GameForm.imgMain,110,111+18*cnt1-9,131,115,GameForm.SchoolKamokuTest[cnt1][0]*52/101,7);
					// A change is shown only when both the current score [0] and the previous
					// score [1] are above zero. Otherwise "--" appears.
					if(GameForm.SchoolKamokuTest[cnt1][1]>0 && GameForm.SchoolKamokuTest[cnt1][0]>0){
						if(GameForm.SchoolKamokuTest[cnt1][0]-GameForm.SchoolKamokuTest[cnt1][1] >0){
							g.SetColor( 30,30,255);
							g.DrawString(LF("11,,+1"), "+"+LT("<0>点",GameForm.SchoolKamokuTest[cnt1][0]-GameForm.SchoolKamokuTest[cnt1][1]), 202, 111+18*cnt1-12,4);
						}
						else if(GameForm.SchoolKamokuTest[cnt1][0]-GameForm.SchoolKamokuTest[cnt1][1] <0){
							g.SetColor( 255,30,30);
							g.DrawString(LF("11,,+1"), LT("<0>点",GameForm.SchoolKamokuTest[cnt1][0]-GameForm.SchoolKamokuTest[cnt1][1]), 202, 111+18*cnt1-12,4);
						}
						else{
							g.SetColor( 30,30,30);
							g.DrawString(LF("11,,+1"), LT("<0>点",GameForm.SchoolKamokuTest[cnt1][0]-GameForm.SchoolKamokuTest[cnt1][1]), 202, 111+18*cnt1-12,4);
						}
					}
					else{
						g.SetColor( 30,30,30);
						g.DrawString(LF("11,,+1"), "--"+"点", 202, 111+18*cnt1-12,4);
					}
				}
			}
			else if(GameForm.StatusX>=1 && GameForm.StatusX<7){

				// When the cursor row or the scroll offset has changed since the last frame,
				// scrollValue_ is resynced to FormY and select_ becomes the absolute row, StatusY
				// plus the offset.
				if(GameForm.StatusY!=select_-scrollValue_ || GameForm.FormY!=scrollValue_){
					scrollValue_ = GameForm.FormY;
					select_=GameForm.StatusY+scrollValue_;
				}

				surface.GameView.AddTouch( g, 12, 219, 86 , 3, 107, 262144, 
									TouchOption.Create( GameForm.ListMax,6,131072));

				// An insertion sort puts List in descending order of the current page's column.
				// Each pass stops at the first entry that is not strictly greater, so equal scores
				// keep their original order.
				for(cnt1=0;cnt1<GameForm.ListMax;cnt1++){
					for(cnt2=cnt1;cnt2>0;cnt2--){
						if(tempS[GameForm.List[cnt2]][GameForm.StatusX -1 ]>tempS[GameForm.List[cnt2-1]][GameForm.StatusX -1 ]){
							tmp=GameForm.List[cnt2-1];
							GameForm.List[cnt2-1]=GameForm.List[cnt2];
							GameForm.List[cnt2]=tmp;
						}
						else{
							break;
						}
					}
				}
				// Competition ranking: rank[0] stays at its default 0, a tie copies the previous
				// rank, and any other entry takes its position. Scores 90, 80, 80, 70 give 0, 1,
				// 1, 3, shown as 1位, 2位, 2位, 4位.
				for(cnt1=1;cnt1<GameForm.ListMax;cnt1++){
					if(tempS[GameForm.List[cnt1]][GameForm.StatusX -1 ]==tempS[GameForm.List[cnt1-1]][GameForm.StatusX -1 ]){
						rank[cnt1]=rank[cnt1-1];
					}
					else{
						rank[cnt1]=cnt1;
					}
				}

				g.SetColor( 60,100,200);
				g.DrawString(LF(",-12"),"生徒平均", 176,198,4);

				if(GameForm.StatusX -1 == 0){
					g.DrawString("総合成績 500点満点",120,70,2);
					g.SetColor( 30,30,30);
					// Integer division truncates the average, so a 1234-point total over 5
					// students shows 246. With no student listed the average shows 0.
					g.DrawString(LT("<0>点",GameForm.ListMax > 0 ? ssoutenn[0]/GameForm.ListMax : 0), 212,198,4);
				}
				else{
					// Page 1 is the total, so subject pages index KamokuName with StatusX-2. Page
					// 2 shows subject 0.
					g.DrawString( LT("<0> 100点満点", LT(GameForm.KamokuName[GameForm.StatusX -1 -1])), 120,70 ,2);
					g.SetColor( 30,30,30);
					g.DrawString(LT("<0>点",GameForm.ListMax > 0 ? ssoutenn[GameForm.StatusX -1]/GameForm.ListMax : 0), 212,198,4);
				}
				for(cnt1=0;cnt1<6;cnt1++){
					// At most six rows are drawn, starting from the scroll offset FormY, and rows
					// past ListMax are skipped.
					if(GameForm.FormY+cnt1<GameForm.ListMax){
						if(Jp()){
							// 日本語用フォントモード
							g.SetColor( 60,100,200);
							// The displayed rank is rank+1. A previous rank of 0 selects one icon.
							// A previous rank number larger than the current one means the student
							// moved up, smaller means moved down, and equal gets a third icon.
							g.DrawString( LT("<0>位",rank[GameForm.FormY+cnt1]+1) , 28 , 106+16*cnt1-12);
							// 順位移動状況
							if(GameForm.ZyuminZenkaiZyuni[GameForm.HumanZyumin[GameForm.List[GameForm.FormY+cnt1]]][GameForm.StatusX -1]==0){
								g.DrawImage(GameForm.imgMain,55,106+16*cnt1-12+1,73,167,11,12);
							}
							else if(GameForm.ZyuminZenkaiZyuni[GameForm.HumanZyumin[GameForm.List[GameForm.FormY+cnt1]]][GameForm.StatusX -1]>(rank[GameForm.FormY+cnt1]+1)){
								g.DrawImage(GameForm.imgMain,55,106+16*cnt1-12+2,59,213,10,10);
							}
							else if(GameForm.ZyuminZenkaiZyuni[GameForm.HumanZyumin[GameForm.List[GameForm.FormY+cnt1]]][GameForm.StatusX -1]<(rank[GameForm.FormY+cnt1]+1)){
								g.DrawImage(GameForm.imgMain,55,106+16*cnt1-12+2,69,213,10,10);
							}
							else{
								g.DrawImage(GameForm.imgMain,55,106+16*cnt1-12+2,79,213,10,10);
							}
							// 学生の顔
							g.SetClip(69,94+16*cnt1-13+12-4,16,18);
							GameForm.DrawHuman(g,69,94+16*cnt1-13+12-4,
							         GameForm.HumanFace[GameForm.List[GameForm.FormY+cnt1]],
								        GameForm.HumanBody(GameForm.List[GameForm.FormY+cnt1]),3);
							g.ClearClip();
							g.SetColor( 30,30,30);
							// After the name, the sprite row for HumanClass is picked by integer
							// division by 10 with 11-pixel steps, so class 23 uses source y 157+22
							// = 179.
							g.DrawString( GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.List[GameForm.FormY+cnt1]]] , 89 , 106+16*cnt1-12);

							// 学年での位置
							g.DrawImage( GameForm.imgMain , 156 , 106+16*cnt1-12+1,
								    43, 157+11*(GameForm.HumanClass[GameForm.List[GameForm.FormY+cnt1]]/10),18,11);

							g.DrawString(LT("<0>点",tempS[GameForm.List[GameForm.FormY+cnt1]][GameForm.StatusX -1 ]), 212,106+16*cnt1-12 ,4);
						}
						else{
							// ラテン語フォントモード

							g.SetColor( 60,100,200);
							g.DrawString(LF("11,,+1"), LT("<0>位",rank[GameForm.FormY+cnt1]+1)
							         , 24 , 106+16*cnt1-12);
							// 順位移動状況
							if(GameForm.ZyuminZenkaiZyuni[GameForm.HumanZyumin[GameForm.List[GameForm.FormY+cnt1]]][GameForm.StatusX -1]==0){
								g.DrawImage(GameForm.imgMain,47,106+16*cnt1-12,73,167,14,12);
							}
							else if(GameForm.ZyuminZenkaiZyuni[GameForm.HumanZyumin[GameForm.List[GameForm.FormY+cnt1]]][GameForm.StatusX -1]>(rank[GameForm.FormY+cnt1]+1)){
								g.DrawImage(GameForm.imgMain,50,106+16*cnt1-12+1,59,213,10,10);
							}
							else if(GameForm.ZyuminZenkaiZyuni[GameForm.HumanZyumin[GameForm.List[GameForm.FormY+cnt1]]][GameForm.StatusX -1]<(rank[GameForm.FormY+cnt1]+1)){
								g.DrawImage(GameForm.imgMain,50,106+16*cnt1-12+1,69,213,10,10);
							}
							else{
								g.DrawImage(GameForm.imgMain,50,106+16*cnt1-12+1,79,213,10,10);
							}
							// 学生の顔
							g.SetClip(63,94+16*cnt1-13+12-4,16,18);
							GameForm.DrawHuman(g,63,94+16*cnt1-13+12-4,
							         GameForm.HumanFace[GameForm.List[GameForm.FormY+cnt1]],
								        GameForm.HumanBody(GameForm.List[GameForm.FormY+cnt1]),3);
							g.ClearClip();
							g.SetColor( 30,30,30);
							// In the Latin-font layout the name is clipped to 66 pixels so a long
							// name cannot overlap the class sprite at x 152.
							g.SetClip(83,106+16*cnt1-12,66,14);
							g.DrawString(LF("10"), GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.List[GameForm.FormY+cnt1]]] , 83 , 106+16*cnt1-12);
							g.ClearClip();

							// 学年での位置
							g.DrawImage( GameForm.imgMain , 152 , 106+16*cnt1-12,
								    43, 157+11*(GameForm.HumanClass[GameForm.List[GameForm.FormY+cnt1]]/10),21,11);

							g.DrawString(LF("11,+1,+1"), LT("<0>点",tempS[GameForm.List[GameForm.FormY+cnt1]][GameForm.StatusX -1 ]), 212,106+16*cnt1-12 ,4);
						}
					}
				}
			}
		}

		// StatusX 0, 1 and 2 pick both the title and the third index into SyusiList; any other
		// value draws no window title but still draws the table.
		if(GameForm.ModeForm==23){
			if(GameForm.StatusX==0){//年単位
				GameForm.DrawWindow( g ,218,180,11 , LT(" 運営予算(年間)")+" "+(GameForm.StatusX+1)+"/3");
			}
			else if(GameForm.StatusX==1){//月単位
				GameForm.DrawWindow( g ,218,180,11 , LT(" 運営予算(月間)")+" "+(GameForm.StatusX+1)+"/3");
			}
			else if(GameForm.StatusX==2){//週単位
				GameForm.DrawWindow( g ,218,180,11 , LT(" 運営予算(週間)")+" "+(GameForm.StatusX+1)+"/3");
			}

			g.DrawImage(GameForm.imgMain, 30-GameForm.KeyAnimeT/4%3 ,  45, 20, 0, 4, 8);
			g.DrawImage(GameForm.imgMain,206+GameForm.KeyAnimeT/4%3 ,  45, 16, 0, 4, 8);
			surface.GameView.AddTouch( g,1,30-GameForm.KeyAnimeT/4%3, 48, 
					apdat_.resCom_.seb[0] ,3,16);
			surface.GameView.AddTouch( g,1,206+GameForm.KeyAnimeT/4%3, 48, 
					apdat_.resCom_.seb[0] ,1,18);


			GameForm.DrawBox( g,18,79,222,201);
			g.SetColor(60,100,200);
			g.DrawString("収入",112,64);	g.DrawString(LF(",-6"),"支出",175,64);
			g.DrawString("合計",52,203);

			for(cnt1=0;cnt1<7;cnt1++){
				g.SetColor(248,234,218);
				g.FillRect(26,90+15*cnt1+11,185,1);
				g.SetColor(30,30,230);
				// Column [0] holds income and column [1] holds expense. Values are divided by
				// 10000 with truncation before display in 万, so 1,234,567 shows as 123.
				g.DrawString( YEN("万",GameForm.SyusiList[cnt1][0][GameForm.StatusX]/10000), 148,101+15*cnt1-12, 4 );
				g.SetColor(230,30,30);
				g.DrawString( YEN("万",GameForm.SyusiList[cnt1][1][GameForm.StatusX]/10000), 211,101+15*cnt1-12, 4 );
			}
			g.SetColor(60,100,200);
			g.DrawString("学費",28,89);
			g.DrawString("飼育",28,104);
			g.DrawString("報奨金",28,119);
			g.DrawString("建築費",28,134);
			g.DrawString("維持費",28,149);
			g.DrawString("人件費",28,164);
			g.DrawString("その他",28,179);
			int		cost=0;
			// The totals add the raw values over all SyusiList rows before dividing, so they can
			// exceed the sum of the shown rows. Two rows of 15000 each show 1 and 1, but the total
			// shows 3.
			for(cnt1=0;cnt1<GameForm.SyusiList.Length;cnt1++){
				cost+=GameForm.SyusiList[cnt1][0][GameForm.StatusX];
			}
			g.SetColor(30,30,230);
			g.DrawString( YEN("万",cost/10000), 148,203 ,4);
			cost=0;
			for(cnt1=0;cnt1<GameForm.SyusiList.Length;cnt1++){
				cost+=GameForm.SyusiList[cnt1][1][GameForm.StatusX];
			}
			g.SetColor(230,30,30);
			g.DrawString( YEN("万",cost/10000), 211,203 ,4);
		}

		if(GameForm.ModeForm==24){
		}

		if(GameForm.ModeForm==25){	//イベント
			// An empty EventCaption falls back to the generic event title.
			string title1=GameForm.EventCaption;
			if(title1.Equals(string.Empty)) title1="イベント";

			GameForm.DrawWindow( g ,214,176,11 , title1);

			GameForm.DrawBox(g ,20,66,220,212);
			GameForm.DrawEvent( g,30,72,GameForm.EventGraphic);
			if(GameForm.EventObjecMode==1){
				GameForm.DrawHuman(g,146,105,GameForm.HumanFace[GameForm.HumanIndex],GameForm.HumanBody(GameForm.HumanIndex),6);
				g.SetClip(112,104,16,20);
				GameForm.DrawHuman(g,112,104,3,2,3);
				g.ClearClip();
			}
			// When the dialog has at most two pages, because (KaiwaMax-1)/3 is 1 or less, and a
			// yes/no choice is pending, the reveal timer jumps by 49 each frame, so the text
			// appears almost at once.
			if( ((GameForm.KaiwaMax-1)/3)<=1 && GameForm.EventYesNo>=0)GameForm.EventTextTime+=49;
			if(GameForm.EventGraphMode==1){
				GameForm.DrawHuman(g,112,100,GameForm.HumanFace[GameForm.HumanIndex],GameForm.HumanBody(GameForm.HumanIndex),6);
				GameForm.DrawFuki(g,120,80,GameForm.EventFuki);
				g.SetColor(60,100,200);
				g.DrawString( LT("<0>に出演",LT(GameForm.OfferName[GameForm.OfferIndex])) , 120,160,2);
				g.SetColor(60,100,200);
				g.DrawString("報酬",32,176);g.DrawString("期間",146,176);
				g.SetColor(30,30,30);
				g.DrawString( YEN(GameForm.OfferHousyu[GameForm.OfferIndex] ),128,176,4);
				g.DrawString( LT("<0>週間" ,GameForm.OfferYasumi[GameForm.OfferIndex] ) ,208,176,4);
			}
			GameForm.EventTextTime++;
			// EventTextTime counts drawn frames, and the clip height is twice that count, capped
			// to 60 once it reaches 55. At a count of 10 the clip is 20 pixels; from 28 onward it
			// is the full 60.
			cnt1=GameForm.EventTextTime*2;if(cnt1>=55)cnt1=60;
			g.SetClip(20,158,200,cnt1);
			tmp=0;
			// tmp shifts short pages downward. Lines sit at y 160+16*i+tmp, so a lone first line
			// gets +16 and lands at 176, the middle of the three-line block. Two lines get +8. A
			// final page with a yes/no choice gets no shift.
			if(GameForm.KaiwaPage>=((GameForm.KaiwaMax-1)/3) && GameForm.EventYesNo>=0){
			}
			else if(GameForm.KaiwaLine[GameForm.KaiwaPage*3+1]==String.Empty && GameForm.KaiwaLine[GameForm.KaiwaPage*3+2]==String.Empty){
				tmp=16;
			}
			else if(GameForm.KaiwaLine[GameForm.KaiwaPage*3+2]==String.Empty){
				tmp=8;
			}
			// In mode 0 every line starts at 120 minus half the widest line's width, so the lines
			// are left-aligned as a block centred on the window. The other mode centres each line
			// on its own.
			if(GameForm.EventStringCenter==0){
				cnt2=0;
				for(cnt1=0;cnt1<3;cnt1++){
					if(cnt2<font.StringWidth(GameForm.KaiwaLine[GameForm.KaiwaPage*3+cnt1])){
						cnt2=font.StringWidth(GameForm.KaiwaLine[GameForm.KaiwaPage*3+cnt1]);
					}
				}
				for(cnt1=0;cnt1<3;cnt1++){
					g.SetColor(220,240,255);
					// Each line is drawn first in a pale colour one pixel lower, then in the text
					// colour on top, to give a shadow.
					g.DrawString( GameForm.KaiwaLine[GameForm.KaiwaPage*3+cnt1] , 120-cnt2/2 , 108+16*(4+cnt1)+tmp+1-12);
					g.SetColor(30,70,170);
					g.DrawString( GameForm.KaiwaLine[GameForm.KaiwaPage*3+cnt1] , 120-cnt2/2 , 108+16*(4+cnt1)+tmp-12);
				}
			}
			else{
				for(cnt1=0;cnt1<3;cnt1++){
					g.SetColor(220,240,255);
					g.DrawString( GameForm.KaiwaLine[GameForm.KaiwaPage*3+cnt1] , 120 , 108+16*(4+cnt1)+tmp+1-12,2);
					g.SetColor(30,70,170);
					g.DrawString( GameForm.KaiwaLine[GameForm.KaiwaPage*3+cnt1] , 120 , 108+16*(4+cnt1)+tmp-12,2);
				}
			}

			// The yes/no choice shows only on the last page. The highlight sits at x 70 for
			// EventYesNo 0 and at x 130 for 1, matching the two touch regions.
			if(GameForm.KaiwaPage>=((GameForm.KaiwaMax-1)/3) && GameForm.EventYesNo>=0){
				g.SetColor(159,189,255);
				g.FillRect( 70+60*GameForm.EventYesNo,191,40,14);
				surface.GameView.AddTouch( g,3,70,191,40,14,917504);
				surface.GameView.AddTouch( g,3,130,191,40,14,917505);

				g.DrawImage(GameForm.imgMain,108+60*GameForm.EventYesNo-1+GameForm.KeyAnimeT/6%2,
				            194 , 66,0,16,10);
				g.SetColor(30,30,30);
				if(Jp()){
					g.DrawString( " はい  　 いいえ",120 , 192 ,2);
				}
				else{
					g.DrawString( "はい",90 , 192 ,2);
					g.DrawString( "いいえ",150 , 192 ,2);
				}
			}
			else {
				// The reveal clip is still active here, so the blinking marker at y 213 only
				// becomes visible once the clip reaches its full 60-pixel height.
				if(GameForm.EventTextTime>=17){
					if(GameForm.KeyAnimeT/6%2==0){
						g.DrawImage(GameForm.imgMain,208 ,213 , 60,0,6,3);
					}
				}
				surface.GameView.AddTouch( 2 );
			}
			// Releasing the clip here ends the reveal region that also covered the yes/no box and
			// the marker.
			g.ClearClip();
		}
		if(GameForm.ModeForm==26 ){//入学希望者の情報
			GameForm.DrawWindow( g ,220,170,11 ,"入学希望者の変化");
			// The applicant view is drawn by DrawNinki with argument 1, and a single touch of kind
			// 2 is registered, as on the non-choice event pages.
			DrawNinki( g ,1);
			surface.GameView.AddTouch( 2 );
		}
	}
}
}
