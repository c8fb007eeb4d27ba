/*
 * Draws one modal popup per frame, chosen by GameForm.ModeForm (47 to 55). Each mode has its own
 * independent if block, so only the block whose number matches draws anything. Every block reads
 * shared static state on GameForm and registers touch regions with GameView. Several blocks also
 * write shared state while drawing: mode 48 and mode 54 set FormUnload, mode 50 advances FormTime2
 * and replaces imgEvent[1], mode 51 sets HumanIndex, mode 53 rebuilds SeitoList, and modes 49 and
 * 53 resync scrollValue_ and select_ with FormY and StatusY. Touch values usually put a multiple
 * of 65536 in the high part and a row or button index in the low bits.
 */
using form;
using System;
using surface;
using kairo.unity.ui;
using kairo.unity.surface;
using kairo;
using kairo.unity.util;

namespace form {
  public partial class SubForm : MyFormBase {

        /// <summary>
        /// Takes every input from GameForm statics and from this class's apdat_, scrollValue_ and
        /// select_. It draws nothing when ModeForm matches none of the listed modes.
        /// </summary>
        private void DrawPopups(Graphics g) {

            // Scratch string that the mode 47 and mode 49 branches reuse for formatted text before
            // drawing it.
            string s;
            Font f = g.GetFont();


            // Facility detail popup for facility KentikuIndex. KentikuMode 5 and 6 have their own
            // layouts; every other mode uses the general building layout below.
            if (GameForm.ModeForm == 47) {
                
                
                GameForm.DrawWindow(g,220,170,11,"施設の詳細");



                // yh stays 0 in this method, so each of the "yh == 0" blocks below runs whenever
                // it is reached.
                int yh=0;

                // Count line for the facility's type: KaishaPListMax is indexed by the facility's
                // KentikuPoint, not by KentikuIndex. It is drawn before the mode branches, so
                // every facility shows it, including KentikuPoint 11.
                g.DrawString(LT("校内 <0>個",GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.KentikuIndex]]) ,208,70,GDxConst.ALIGN_RIGHT);
                if (GameForm.KentikuMode[GameForm.KentikuIndex] == 5) {
                    
                    GameForm.DrawBox(g , 17, 85, 219 , 195 ) ;

                    // The same right-edge strip (x 219, y 86, 3 by 108) is registered in each
                    // layout of this popup, with the same value and options.
                    GameView.AddTouch(g, 12, 219, 86, 3, 108, (65536 * 16), TouchOption.Create( new int[]{1 ,1 ,0}));
                    g.SetColor(60,100,200);
                    g.DrawString(GameForm.KentikuName[GameForm.KentikuIndex] ,32,70 ); 

                    // KentikuGraph picks the source sheet for the picture: -12, -13 and -14 select
                    // imgSeason, imgBill[13] and imgSeasonB. Any other value leaves the picture
                    // area empty.
                    if (GameForm.KentikuGraph[GameForm.KentikuIndex] >= 0) {
                    
                    
                        ;
                        


                    }else if (GameForm.KentikuGraph[GameForm.KentikuIndex] == -12) {
                        // The sprite is HX by HY taken from (KentikuShort[i][0],
                        // KentikuShort[i][1]). Its x centres it on 120 and adds ZX, and its y puts
                        // its bottom edge at 144. For example HX=40, ZX=0, HY=30 gives a top-left
                        // of (100, 114).
                        g.DrawImage(GameForm.imgSeason ,( 120- GameForm.KentikuHX[GameForm.KentikuIndex] / 2+ GameForm.KentikuZX[GameForm.KentikuIndex] ), (144- GameForm.KentikuHY[GameForm.KentikuIndex]),GameForm.KentikuShort[GameForm.KentikuIndex][0],GameForm.KentikuShort[GameForm.KentikuIndex][1], GameForm.KentikuHX[GameForm.KentikuIndex], GameForm.KentikuHY[GameForm.KentikuIndex] );
                    }else if (GameForm.KentikuGraph[GameForm.KentikuIndex] == -13) {
                        g.DrawImage(GameForm.imgBill[13] ,( 120- GameForm.KentikuHX[GameForm.KentikuIndex] / 2+ GameForm.KentikuZX[GameForm.KentikuIndex] ),( 144- GameForm.KentikuHY[GameForm.KentikuIndex]),GameForm.KentikuShort[GameForm.KentikuIndex][0],GameForm.KentikuShort[GameForm.KentikuIndex][1], GameForm.KentikuHX[GameForm.KentikuIndex], GameForm.KentikuHY[GameForm.KentikuIndex] );
                    }else if (GameForm.KentikuGraph[GameForm.KentikuIndex] == -14) {
                        g.DrawImage(GameForm.imgSeasonB, ( 120- GameForm.KentikuHX[GameForm.KentikuIndex] / 2+ GameForm.KentikuZX[GameForm.KentikuIndex] ),( 144- GameForm.KentikuHY[GameForm.KentikuIndex]),GameForm.KentikuShort[GameForm.KentikuIndex][0],GameForm.KentikuShort[GameForm.KentikuIndex][1], GameForm.KentikuHX[GameForm.KentikuIndex], GameForm.KentikuHY[GameForm.KentikuIndex] );
                    }
                    g.SetColor(30,30,30);
                    g.DrawString("近くを通る人にリラックス",120,158,GDxConst.ALIGN_CENTER) ;
                    g.DrawString("効果をもたらす可能性がある",120,174,GDxConst.ALIGN_CENTER) ;

                }else if (GameForm.KentikuMode[GameForm.KentikuIndex] == 6) {
                    GameForm.DrawBox(g , 17, 85, 219 , 195 ) ;

                    GameView.AddTouch(g, 12, 219, 86, 3, 108, (65536 * 16), TouchOption.Create( new int[]{1 ,1 ,0}));
                    g.SetColor(60,100,200);
                    g.DrawString("校門" ,120,70 ,GDxConst.ALIGN_CENTER); 


                    g.SetColor(225,230,255);

                    int shift = 0;
                    // The Katati offset moves the gate preview 15 px right for shape 1 and 15 px
                    // left for shape 2. For example shape 1 draws it at x 105.
                    if (GameForm.KentikuKatati[GameForm.KentikuIndex] == 1) { shift = 15; } else
                      if (GameForm.KentikuKatati[GameForm.KentikuIndex] == 2) { shift = -15; }

                    // DrawBillSample takes the facility index and draws the facility itself, so
                    // this layout needs no sprite coordinates from the Kentiku arrays.
                    GameForm.DrawBillSample(g, 90 + shift, 129, GameForm.KentikuIndex);
                    g.SetColor(30,30,30);
                 g.DrawString("人々が登下校に使います" ,120,170,GDxConst.ALIGN_CENTER); 
                   g.SetColor(60,100,200);

                    if (yh == 0) {
                    }

                }else {
                    // A facility whose KentikuPoint equals 11 gets only the window frame
                    // and the count line, with no box or detail.
                    if (GameForm.KentikuPoint[GameForm.KentikuIndex] == 11) {
                        ;
                    }else{
                     //建物
                    GameForm.DrawBox(g , 17, 85, 219 , 195 ) ;

                    GameView.AddTouch(g, 12, 219, 86, 3, 108, (65536 * 16), TouchOption.Create( new int[]{1 ,1 ,0}));
                    g.SetColor(60,100,200);
                    // A SeichoMax first entry of 1 or more selects the growth layout: plain name,
                    // upkeep and a memo text. Below 1 selects the level layout: name with "Lv",
                    // upkeep, research values, personality pips and progress toward the next
                    // level.
                    if (GameForm.KentikuSeichoMax[GameForm.KentikuIndex][0]>=1) {
                    g.DrawString(GameForm.KentikuName[GameForm.KentikuIndex] ,32,70 );
                    }else {
                    // The translated name and the level are joined with a tab so that LT fills the
                    // <0> and <1> placeholders in order. Modes 49 and 55 use the same convention.
                    s = LT("<0> Lv.<1>",LT(GameForm.KentikuName[GameForm.KentikuIndex]) + "\t" + GameForm.KentikuLevel[GameForm.KentikuIndex]);
                    g.DrawString(s ,32,70 ); 
                    }

                    //建物
                    g.SetClip(25,95,79,62);
                    // Same Katati offset rule as in the gate layout: +15 for 1, -15 for 2, 0
                    // otherwise.
                    int  shift = 0;
                    if (GameForm.KentikuKatati[GameForm.KentikuIndex] == 1) { shift = 15; } else
                      if (GameForm.KentikuKatati[GameForm.KentikuIndex] == 2) { shift = -15; }


                    // The preview is centred on x=64 and shifted by ZX and the Katati offset. For
                    // example, HX=30, ZX=2 and shift=15 give 64 - 15 + 2 + 15 = 66.
                    GameForm.DrawBillSample(g, 64- GameForm.KentikuHX[GameForm.KentikuIndex] / 2
                      + GameForm.KentikuZX[GameForm.KentikuIndex] + shift , 127, GameForm.KentikuIndex);
                    // Ends the preview clip (25, 95, 79 by 62) so the upkeep and other text on the
                    // right are not cut off.
                    g.ClearClip();
                
                    // This repeats the SeichoMax test from the name line, so the name format and
                    // the lower panel always match.
                    if (GameForm.KentikuSeichoMax[GameForm.KentikuIndex][0]>=1) {
                    g.SetColor(60,100,200);
                    g.SetColor(30,30,30);

      

                    g.SetColor(60,100,200);
                    g.DrawString("維持費" , 116,98 );
                    g.SetColor(30,30,30);
                    // The growth layout right-aligns the upkeep at 212 on the y 98 row. The level
                    // layout places it on the y 112 row instead.
                    g.DrawString( ( YEN("\\",GameForm.KentikuIzihi[GameForm.KentikuIndex])) , 212,98 ,GDxConst.ALIGN_RIGHT);
                        
                        if (yh == 0) {
                       
                            // A facility with KentikuPoint 10 shows a single fixed line. Every other
                            // facility shows two lines taken from its memo.
                            if (GameForm.KentikuPoint[GameForm.KentikuIndex] == 10) {
                                    g.DrawString("周囲の環境によって何かが育つ" ,120,198 ,GDxConst.ALIGN_CENTER); 
                            }else {

                                    // The memo has to contain at least one '|' (its line break, as
                                    // on the facility screen 11). With none, memoLines[1] throws
                                    // IndexOutOfRangeException.
                                    String[] memoLines = GameForm.KentikuMemo[GameForm.KentikuIndex].Split('|');
                                    // The first two memo parts are copied into the shared
                                    // KaiwaLine[0] and [1] before drawing, so whatever mode 54
                                    // left in those slots is overwritten.
                                    GameForm.KaiwaLine[0] = memoLines[0];
                                    GameForm.KaiwaLine[1] = memoLines[1];
                                    g.DrawString(GameForm.KaiwaLine[0] ,120,174 ,GDxConst.ALIGN_CENTER); 
                                    g.DrawString(GameForm.KaiwaLine[1] ,120,198 ,GDxConst.ALIGN_CENTER); 
                            }

                        }
                    }else {
                        
                        g.SetColor(60,100,200);
                        g.DrawString("維持費" ,112,112 );
                        g.SetColor(30,30,30);
                        g.DrawString(YEN(GameForm.KentikuIzihi[GameForm.KentikuIndex] ),212,112 ,GDxConst.ALIGN_RIGHT);

                        g.SetColor(60,100,200);
                        g.SetColor(30,30,30);
                        
                        g.SetColor(248,204,183);
                        // A 1-pixel-wide, 30-pixel-tall divider at x 108 separates the three
                        // research values on the left from the four personality columns on the
                        // right.
                        g.FillRect(108, 159, 1, 30);

                        // Three research types, 21 px apart from x 44. Icon a comes from
                        // imgDataIcon at (16*a, 16). Its value from SubKentikuKenkyu(1, index, a)
                        // is drawn beneath it only when that value is non-zero.
                        for (int a=0; a<3; a++) {
                       
                            g.DrawImage(GameForm.imgDataIcon,44 + 21*a,158 ,0+16*a,16 ,16 ,16 );
                            if (GameForm.SubKentikuKenkyu(1, GameForm.KentikuIndex, a) != 0) {
                                 GameForm.DrawYen(g,44 + 21*a , 179, GameForm.SubKentikuKenkyu(1,GameForm.KentikuIndex,a) ,2, 0);
                            }
                        }
                   
                   
                        // Four personality columns, 19 px apart from x 114, each with a 16 by 16
                        // icon taken from imgDataIcon row 0.
                        for (int a=0; a<4; a++) {
                       
                            g.DrawImage(GameForm.imgDataIcon, 114 + 19*a ,158 ,0+16*a ,0 , 16 , 16 );
                         
                        // CallSeikakuPower turns the facility's personality value into a signed
                        // pip count. Positive counts draw pips from source row 66, negative counts
                        // draw |power| pips from row 76, and 0 draws none.
                        int power = GameForm.CallSeikakuPower(GameForm.SubKentikuSeikaku(1, GameForm.KentikuIndex, a));
                        if (power>=0) {
                        // Pips stack upward 7 px apart from y 180. Only the bottom pip is 9 px
                        // tall, so it overlaps the one above it by 2 px. For example power 3 draws
                        // pips at y 180, 173 and 166.
                        for (int b=0; b<power; b++) {
                            
                            if (b>0) {
                            g.DrawImage(GameForm.imgMain,114 + 19*a +10 ,180-b*7 ,223,66,8,8);
                            
                            }else {
                            g.DrawImage(GameForm.imgMain,114 + 19*a + 10,180-b*7 ,223,66,8,9);
                            
                            }
                        }
                        }else {
                        for (int b=0; b<Math.Abs(power); b++) {
                            
                            if (b>0) {
                            g.DrawImage(GameForm.imgMain,114 + 19*a +10 ,180-b*7 ,223,76,8,8);
                            
                            }else {
                            g.DrawImage(GameForm.imgMain,114 + 19*a + 10,180-b*7 ,223,76,8,9);
                            
                            }
                        }
                        
                        }
                        }
                        g.DrawImage(GameForm.imgYorokobi,25 ,161, 155,62,14,28);
                        // A fixed figure with face 0, the first stored uniform
                        // (SeifukuKigae[0][0]) and pose 6 is drawn at the right edge of this
                        // panel.
                        GameForm.DrawHuman(g,195,160 ,0,(int) GameForm.SeifukuKigae[0][0] ,6 );

                        if (yh == 0) {
                           
                            // Level 5 or more shows the maximum-level line. Lower levels show
                            // visitor progress only when the facility has a non-zero first
                            // threshold.
                            if (GameForm.KentikuLevel[GameForm.KentikuIndex] >= 5) {
                                g.SetColor(60,100,200);
                                g.DrawString("最高Lvに達しています" ,120,198 ,GDxConst.ALIGN_CENTER); 
                            }else {
                                g.SetColor(30,30,30);
                                if (GameForm.KentikuLvUpRaikyaku[GameForm.KentikuIndex][0] > 0) {
                            
      
// Remaining visitors are the threshold for the current level minus visitors so far. Index level-1
// reaches at most 3 here, because level 5 and above took the other branch. For example level 2,
// thresholds {50, 120, …} and 80 visitors give 120 - 80 = 40.
s = LT("次のLvまで利用者 あと <0>人" , GameForm.KentikuLvUpRaikyaku[GameForm.KentikuIndex][GameForm.KentikuLevel[GameForm.KentikuIndex] - 1] - GameForm.KentikuRaikyaku[GameForm.KentikuIndex]);
                                     g.DrawString(s ,120,198 ,GDxConst.ALIGN_CENTER); 
                                
                                
                                }
                        }}
                        
                
                    
                   }
                }   
            }
        }
          // Clear-point breakdown over three pages chosen by FormX 0, 1 and 2. Each page reveals
          // its rows downward as FormTime grows.
          if (GameForm.ModeForm == 48) {
                
                
                GameForm.DrawWindow(g,220,170,11,"ｸﾘｱﾎﾟｲﾝﾄの計算");



                
              GameForm.DrawBox(g , 17, 85, 219 , 194 ) ;
                    // Right-edge strip touch, registered here with height 107 to match the box
                    // bottom of 194.
                    GameView.AddTouch(g, 12, 219, 86, 3, 107, (65536 * 16), TouchOption.Create( new int[]{1 ,1 ,0}));
               
                int k=0;
                
                
                // The reveal height is 3 px per tick of FormTime and is capped at 135 px. Reaching
                // the cap sets FormUnload to 1. For example FormTime 20 gives k=60, which shows
                // rows from y 92 down to y 152. The cap is reached at FormTime 45.
                k=GameForm.FormTime*3;
                if (k >= 135) {k = 135; GameForm.FormUnload = 1;}
                
                
                  
                    
                if (GameForm.FormX == 0) {
                    g.SetColor(60,100,200);
                  g.DrawString( LT("ﾎﾟｲﾝﾄ計算 その<0>" ,"1") ,120,70 ,GDxConst.ALIGN_CENTER); 
                  
                  // The clip starts at y 92 and covers the "next" button at y 197 as well, so that
                  // button only appears once k passes about 105, which is FormTime 35.
                  g.SetClip(0,92,240,k);
                  
                
                  
                  g.SetColor(60,100,200);
                  // Labels sit on rows y 94, 126, 142, 158, 174 and 198. The matching values sit
                  // 16 px lower for the funds row (y 110), and on the same row for the others. The
                  // raw counts from ClearMax are right-aligned at x 146 and the points from
                  // ClearPoint at x 212.
                  g.DrawString( LT("最終資金 <0>", YEN(GameForm.Shikin)) ,28,94 ); 
                  g.DrawString( "課題ﾚﾍﾞﾙ" ,28,126 ); 
                  g.DrawString( "入学希望者" ,28,142 );
                  g.DrawString( "発見施設" ,28,158 );
                  g.DrawString( "発見職業" ,28,174 );
                 g.DrawString( "小計" ,28,198 );
                  
                    g.SetColor(30,30,30);
                  g.DrawString( "=" ,146,110 ,GDxConst.ALIGN_RIGHT);
                  // ClearMax[1] to [4] fill the four label rows in order. Funds come from Shikin
                  // in the label itself, so the funds row only shows "=" at x 146.
                  g.DrawString( LT("計 <0>" , GameForm.ClearMax[1])  +" =",146,126 ,GDxConst.ALIGN_RIGHT);
                  g.DrawString( ( GameForm.ClearMax[2] ) +" =",146,142 ,GDxConst.ALIGN_RIGHT);
                
                  g.DrawString( LT("<0>個", GameForm.ClearMax[3]) +" =" ,146,158 ,GDxConst.ALIGN_RIGHT);
                  g.DrawString( LT("<0>種", GameForm.ClearMax[4]) +" =" ,146,174 ,GDxConst.ALIGN_RIGHT);
                  
                  
                  g.DrawString( " "+LT("<0>点" ,GameForm.JG(GameForm.ClearPoint[0])), 212,110 ,GDxConst.ALIGN_RIGHT);
                  g.DrawString( " "+LT("<0>点" ,GameForm.JG(GameForm.ClearPoint[1])), 212,126 ,GDxConst.ALIGN_RIGHT);
                  g.DrawString( " "+LT("<0>点" ,GameForm.JG(GameForm.ClearPoint[2])), 212,142 ,GDxConst.ALIGN_RIGHT);
                
                  g.DrawString( " "+LT("<0>点" ,GameForm.JG(GameForm.ClearPoint[3])), 212,158 ,GDxConst.ALIGN_RIGHT);
                  g.DrawString( " "+LT("<0>点" ,GameForm.JG(GameForm.ClearPoint[4])), 212,174 ,GDxConst.ALIGN_RIGHT);
                  
                  // The page 1 subtotal is ClearPoint[0] to [4] added up and right-aligned at x
                  // 128.
                  g.DrawString( " "+LT("<0>点",GameForm.JG(GameForm.ClearPoint[0] + GameForm.ClearPoint[1] + GameForm.ClearPoint[2] + GameForm.ClearPoint[3] + GameForm.ClearPoint[4]))  , 128,198 ,GDxConst.ALIGN_RIGHT);
                  
                  
                    g.SetColor(159,189,255);
                    g.FillRect(166,197,46,14);
                    // The "next" touch rectangle is exactly the highlighted fill (166, 197, 46 by
                    // 14). Its value is 65536*2 with no row index.
                    GameView.AddTouch(g, 3, 166, 197, 46, 14, 65536 * 2);
                    // KeyAnimeT/6%2 alternates 0 and 1 every 6 ticks, which makes the arrow bob by
                    // one pixel.
                    g.DrawImage( GameForm.imgMain ,210+ GameForm.KeyAnimeT /6%2  ,199, 66,0,16,10  );

                    g.SetColor(30,30,30);
                    g.DrawString("次へ >>" ,168, 198 );
                }else if (GameForm.FormX == 1) {
                    g.SetColor(60,100,200);
                  g.DrawString( LT("ﾎﾟｲﾝﾄ計算 その<0>" ,"2") ,120,70 ,GDxConst.ALIGN_CENTER); 
                  
                  g.SetClip(0,92,240,k);
                  
                
                  
                  g.SetColor(60,100,200);
                  // Both income-threshold labels are built from the same template with YEN for 500
                  // and 1000. ClearMax[5] and [6] supply their head counts.
                  g.DrawString( LT("年収<0>以上の卒業生", YEN("万",500))  ,28,94 ); 
                  g.DrawString( LT("年収<0>以上の卒業生", YEN("万",1000))  ,28,126 ); 
                  g.DrawString( "最終平均学力"  ,28,158 ); 
                  g.DrawString( "人気ｽﾎﾟｯﾄ"  ,28,174 );
                  
                 g.DrawString( "小計" ,28,198 );
                  
                    g.SetColor(30,30,30);
                    g.DrawString( LT("<0>人", GameForm.ClearMax[5] ) +" =",146,110 ,GDxConst.ALIGN_RIGHT);
                    g.DrawString( LT("<0>人", GameForm.ClearMax[6] ) +" =",146,142 ,GDxConst.ALIGN_RIGHT);
                    g.DrawString( LT("<0>点", GameForm.ClearMax[7] ) +" =",146,158 ,GDxConst.ALIGN_RIGHT);
                
                    g.DrawString( LT("<0>個", GameForm.ClearMax[8] ) +" =",146,174 ,GDxConst.ALIGN_RIGHT);


                    g.DrawString( " "+GameForm.JG(GameForm.ClearPoint[5])+ "币", 212,110 ,GDxConst.ALIGN_RIGHT);
                    g.DrawString( " "+GameForm.JG(GameForm.ClearPoint[6])+ "币", 212,142 ,GDxConst.ALIGN_RIGHT);
                    g.DrawString( " "+GameForm.JG(GameForm.ClearPoint[7])+ "币", 212,158 ,GDxConst.ALIGN_RIGHT);
                
                    g.DrawString( " "+GameForm.JG(GameForm.ClearPoint[8])+ "币", 212,174 ,GDxConst.ALIGN_RIGHT);
                  
                  // The page 2 subtotal adds ClearPoint[0] to [8], so it is a running total that
                  // includes the page 1 points.
                  g.DrawString( GameForm.JG(GameForm.ClearPoint[0] + GameForm.ClearPoint[1] + GameForm.ClearPoint[2] 
                    + GameForm.ClearPoint[3] + GameForm.ClearPoint[4]+ GameForm.ClearPoint[5]+ GameForm.ClearPoint[6]
                    + GameForm.ClearPoint[7]+ GameForm.ClearPoint[8] )+ "币" , 128,198 ,GDxConst.ALIGN_RIGHT);
                  
                  
                  
                    g.SetColor(159,189,255);
                    g.FillRect(166,197,46,14);
                    GameView.AddTouch(g, 3, 166, 197, 46, 14, 65536 * 2);
                    g.DrawImage( GameForm.imgMain ,210+ GameForm.KeyAnimeT /6%2  ,199, 66,0,16,10  );

                    g.SetColor(30,30,30);
                    g.DrawString("次へ >>" ,168, 198 );
                }else if (GameForm.FormX == 2) {
                    g.SetColor(60,100,200);
                  g.DrawString( LT("ﾎﾟｲﾝﾄ計算 その<0>" ,"3") ,120,70 ,GDxConst.ALIGN_CENTER); 
                  
                  g.SetClip(0,92,240,k);
                  
                
                  
                  g.SetColor(60,100,200);
                  g.DrawString( "青春ﾎﾟｲﾝﾄ最高"  ,28,94 ); 
                  g.DrawString( "誕生したｶｯﾌﾟﾙ"  ,28,126 ); 
                  g.DrawString( "発見した部活"  ,28,158 ); 
                  g.DrawString( "優勝した部活"  ,28,174 );
                  
                 g.DrawString( "合計" ,28,198 );
                  
                    g.SetColor(30,30,30);

                    g.DrawString( (GameForm.ClearMax[9]) +" =",146,110 ,GDxConst.ALIGN_RIGHT);
                    g.DrawString( LT("<0>組", GameForm.ClearMax[10] ) +" =",146,142 ,GDxConst.ALIGN_RIGHT);
                    g.DrawString( LT("<0>個", GameForm.ClearMax[11]) +" =",146,158 ,GDxConst.ALIGN_RIGHT);
                    g.DrawString( LT("<0>個", GameForm.ClearMax[12]) +" =",146,174 ,GDxConst.ALIGN_RIGHT);


                    g.DrawString( " "+GameForm.JG(GameForm.ClearPoint[9]) + "币", 212,110 ,GDxConst.ALIGN_RIGHT);
                    g.DrawString( " "+GameForm.JG(GameForm.ClearPoint[10])  + "币", 212,142 ,GDxConst.ALIGN_RIGHT);
                    g.DrawString( " "+GameForm.JG(GameForm.ClearPoint[11])  + "币"  , 212,158 ,GDxConst.ALIGN_RIGHT);
                    g.DrawString( " "+GameForm.JG(GameForm.ClearPoint[12])  + "币" , 212,174 ,GDxConst.ALIGN_RIGHT);
                  
                  // Page 3 shows the stored ClearPointTotal instead of adding up the visible
                  // ClearPoint entries.
                  g.DrawString( GameForm.JG(GameForm.ClearPointTotal)+ "币"  , 128,198 ,GDxConst.ALIGN_RIGHT);
                  
                  
                  
                    g.SetColor(159,189,255);
                    // The final button is wider (x 136 to 212) and its label is centred at x 174.
                    // The touch rectangle matches the fill.
                    g.FillRect(136,197,76,14);
                    GameView.AddTouch(g, 3, 136, 197, 76, 14, 65536 * 2);
                    g.DrawImage( GameForm.imgMain ,210+ GameForm.KeyAnimeT /6%2  ,199, 66,0,16,10  );

                    g.SetColor(30,30,30);
                    g.DrawString("おつかれさま" ,174, 198 ,GDxConst.ALIGN_CENTER);
                }

                  
                                // Ends the reveal clip for whichever page was drawn. A FormX
                                // outside 0 to 2 draws only the window and box.
                                g.ClearClip();
                    
            }
            

            // Career change list for human HumanIndex. Its title names the resident and either
            // marks a first change or names the current dream.
            if (GameForm.ModeForm == 49) {
                // DreamPoint is indexed by the human's current dream. Zero selects the "first
                // change" title, and anything else selects the "changed from <dream>" title.
                if (GameForm.DreamPoint[GameForm.HumanDream[GameForm.HumanIndex]] == 0) {
                    GameForm.DrawWindow(g,220,170,11,LT("<0> 初の進路変更" , GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]));
                }else {
                    GameForm.DrawWindow(g,220,170,11,LT("<0> <1>から変更" ,GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]] + "\t" +LT(GameForm.DreamName[GameForm.HumanDream[GameForm.HumanIndex]])));
                }

                GameForm.DrawBox(g ,17,85,219,194); //カギカッコの内部   

                //スクロールの問題
                if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_) {
                    // Resyncs only when StatusY or FormY moved since the last frame. Afterwards
                    // select_ - scrollValue_ equals StatusY again. For example FormY 3 and StatusY
                    // 2 give scrollValue_ 3 and select_ 5.
                    scrollValue_ = GameForm.FormY;
                    select_ = GameForm.StatusY + scrollValue_;
                }
                // The scroll strip gets ListMax as its total, 6 visible rows, and 65536*2 as the
                // row value.
                GameView.AddTouch(g, 12, 219, 86, 3, 107, (65536 * 4), TouchOption.Create
                  (new int[]{GameForm.ListMax , 6 , (65536 * 2)}).Flag(4));

                //選択背景
                g.SetColor(159,189,255);
                // The highlight row's top is 106 + 16 * row - 13, which is the same
                // formula as each row's touch area minus one pixel.
                g.FillRect(24, 106 + 16 * GameForm.StatusY - 13, 189, 14);

                g.SetColor(60,100,200);
                g.DrawString("進路" ,28,70 );
                g.DrawString((LF(",-18")) , "年収" ,114,70);
                g.DrawString("予想合格率" ,212,70 ,GDxConst.ALIGN_RIGHT);

                //学校にいる人の志望
                int[] wishCount = new int[(int)GameForm.DreamMax];
                for (int i = 0; i < GameForm.HumanMax; i++) {
                    if (GameForm.HumanEnabled[i] > 0 && (GameForm.HumanSyurui[i] == 0)) {
                        wishCount[GameForm.HumanDream[i]] += 1;
                    }
                }


                // Six visible rows. Row a shows dream List[FormY + a] with its text baseline at
                // 106 + 16a - 12. Rows past ListMax get neither drawing nor a touch.
                for (int a = 0; a < 6; a++) {
                    g.SetColor(30,30,30);
                     if (GameForm.FormY + a < GameForm.ListMax) {
                        // The touch value carries the absolute list index scrollValue_ + a in its
                        // low bits. The touch area starts one pixel above the highlight row for
                        // the same a.
                        GameView.AddTouch(g, 11, 24, 106 + 16 * a - 13 - 1, 189, 16, (65536 * 2) | (scrollValue_ + a), TouchOption.Create(16).Margin(20, 20, 0, 0));
                        g.SetColor(60,100,200);
                        g.DrawString(YEN("万", GameForm.DreamNenpo[GameForm.List[GameForm.FormY + a]]), 138, 106 + 16 * a - 12, GDxConst.ALIGN_RIGHT);


                        // The human's current dream is drawn in brighter blue, and every other row
                        // uses the normal dark text colour.
                        if (GameForm.List[GameForm.FormY + a] == GameForm.HumanDream[GameForm.HumanIndex]) {
                            g.SetColor(30,30,255);
                        }else {

                            g.SetColor(30,30,30);
                        }
                        g.DrawString(GameForm.DreamName[GameForm.List[GameForm.FormY + a]]  ,28,106 + 16 * a - 12 );


                        // pe is the pass chance as a percentage. The bar is a 33-px background
                        // with a 1-px end cap at x 184, filled pe*33/100 px wide. For example pe
                        // 60 gives 19 px after integer division.
                        int pe = GameForm.CallHumanDreamPer(GameForm.HumanIndex, GameForm.List[GameForm.FormY + a], 0);
                        g.DrawImage(GameForm.imgMain, 151, 106 + 16 * a - 8, 0, 115, 33, 5);
                        g.DrawImage(GameForm.imgMain, 151 + 33, 106 + 16 * a - 8, 0, 115, 1, 5);
                        g.DrawImage(GameForm.imgMain, 151, 106 + 16 * a - 8, 0, 120, pe * 33 / 100, 5);
                        // The number's sign and style argument depend on the band: 80 and above,
                        // below 30 (drawn as -pe) and everything in between.
                        if (( int) pe >= 80) {
                            GameForm.DrawYen(g, 151 + 60,106 + 16 * a  - 3 - 8, pe ,0,1,0);
                        }else
                        if (( int) pe < 30) {
                            GameForm.DrawYen(g, 151 + 60,106 + 16 * a  - 3 - 8, -pe ,0,1,3);
                        }else {
                            GameForm.DrawYen(g, 151 + 60,106 + 16 * a  - 3 - 8, pe,0,1,1);
                        }
                    }
                }
                // The footer appears only when the highlighted row exists. It shows how many
                // students in school wish for that dream (from wishCount) and how many graduates
                // it has (DreamOB).
                if (GameForm.FormY + GameForm.StatusY < GameForm.ListMax) {
                    g.SetColor(30,30,30);
                    g.DrawString(LF(",-24") ,LT("<0>人",wishCount[GameForm.List[GameForm.FormY + GameForm.StatusY]]),120,198,GDxConst.ALIGN_RIGHT);
                    g.SetColor(30,30,30);
                    g.DrawString(LT("<0>人",GameForm.DreamOB[GameForm.List[GameForm.FormY + GameForm.StatusY]])  ,212,198 ,GDxConst.ALIGN_RIGHT);

                    g.SetColor(60,100,200);
                    g.DrawString("学内志望" ,28,198 );
                    g.DrawString("卒業生" ,132,198 );
                }

            }

            ///////////////////////////////////
            if (GameForm.ModeForm == 50) {
                
                // Subject point allocation for resident ZyuminIndex. Five subject rows are 21 px
                // apart from y 91, and a confirm button sits below them.
                GameForm.DrawWindow(g,220,170,11,"ﾎﾟｲﾝﾄの割り振り");
                GameForm.DrawScrollBarY(g, 219, 86,107 , 1, 0,1);
                GameForm.DrawBox(g , 17, 85, 219 , 195 ) ;




                //ステータス
                g.SetColor(60,100,200);

                g.DrawString("どの科目を強化しますか" ,120,70 ,GDxConst.ALIGN_CENTER); 


                //画像
                GameForm.imgEvent[1] = apdat_.resHome_.img[GameForm.DreamHomeGraph[GameForm.ZyuminZikkaDream[GameForm.ZyuminIndex]]];
                g.SetClip(0,93, 240, 147);
                // The picture is centred on x 70 (64 + 6) with its bottom edge at y 150, and
                // clipped to the area below y 93.
                g.DrawImage(GameForm.imgEvent[1] , (int)64  - (GameForm.imgEvent[1].GetWidth()/2) + 6 ,150 - (int) GameForm.imgEvent[1].GetHeight() , 0, 0, (int) GameForm.imgEvent[1].GetWidth() ,(int) GameForm.imgEvent[1].GetHeight());
                g.ClearClip();

                //キャラ
                GameForm.FormTime2+=1;
                if (GameForm.FormTime2 > 80) {
                    GameForm.FormTime2 = 0;
                }
                int btime =GameForm.FormTime2; if (btime>20) btime=20;

                GameForm.DrawHuman(g,56-(btime /2) + 6, 122 + (btime /4) , GameForm.HumanFace[GameForm.HumanIndex]  ,GameForm.HumanBody(GameForm.HumanIndex) ,6 + GameForm.WalkAnime[ GameForm.KeyAnimeT /6%4] 
                ,(int)GameForm.HumanFireNow[GameForm.HumanIndex]);


                //決定
                if (GameForm.StatusY <= 4) {
                    g.DrawImage(GameForm.imgMain,160  - (GameForm.KeyAnimeT /4 %3),91+(21 * GameForm.StatusY) +1 ,20,0,4,8);
                    g.DrawImage(GameForm.imgMain,200  + (GameForm.KeyAnimeT /4 %3),91+(21 * GameForm.StatusY) +1 ,16,0,4,8);
                    g.SetColor(159,189,255);
                    g.FillRect(167,(91+(21* GameForm.StatusY)-1) ,30,14);
                }else {
                    g.SetColor(159,189,255);
                    g.FillRect(94,199,52,14);
                    g.DrawImage( GameForm.imgMain ,143+ GameForm.KeyAnimeT /6%3  ,203, 66,0,16,10  );
                }
                // The confirm touch uses low bits 5, which is the StatusY just past the five
                // subject rows.
                GameView.AddTouch(g, 3, 94, 199, 52, 14, (65536 * 2) | 5);

                //増やす,へらす
                for (int a = 0; a < 5; a++) {
                    // Each row gets a centre touch with low bits a, plus left and right arrow
                    // touches of kinds 28 and 27. The arrows carry extended values 65536+16 and
                    // 65536+18, the same left/right codes used in modes 52, 53 and 55.
                    GameView.AddTouch(g, 3, 167, 91 + (21 * a) - 1, 30, 14, (65536 * 2) | a);
                    GameView.AddTouch(g, 28, 160 - (GameForm.KeyAnimeT / 4 % 3), 91 + (21 * a) + 1 , 0, 8, (65536 * 2) | a, TouchOption.Create().ExtendValues(65536 * 1 + 16).Margin(45,25,15,15));
                    GameView.AddTouch(g, 27, 200 + (GameForm.KeyAnimeT / 4 % 3), 91 + (21 * a) + 1 , 0, 8, (65536 * 2)| a, TouchOption.Create().ExtendValues(65536 * 1 + 18).Margin(25,45,15,15));

                    // Subject icon a is a 23 by 12 cell taken from imgDataIcon at (23*a, 33).
                    g.DrawImage(GameForm.imgDataIcon ,126,91+(21 * a) 
                    ,0+(23*a) ,33,23,12);

                    // The shown value is the subject's current score plus the points added to it.
                    // The last style argument is 1 when nothing has been added and 0 once points
                    // are added, which sets changed subjects apart.
                    if (GameForm.SenseiUpPoint[a] == 0) {
                        GameForm.DrawYen(g, 126+64,
                        91+(21 * a)+ 1,GameForm.CallKamokuNow(GameForm.ZyuminIndex,a)
                      + GameForm.SenseiUpPoint[a], 0 , 1 ,1);
                      

                    }else {   
                        GameForm.DrawYen(g, 126+64,
                        91+(21 * a)+ 1,GameForm.CallKamokuNow(GameForm.ZyuminIndex,a) 
                      + GameForm.SenseiUpPoint[a], 0 , 1 ,0);

                    }

                }
                //文字
                g.SetColor(60,100,200);
                g.DrawString("残りﾎﾟｲﾝﾄ" , 32,166);
                // SenseiUpMax is the remaining pool. Its number moves 6 px right when Jp() is
                // false.
                GameForm.DrawYen(g,110+(Jp() ? 0 : 6),168,GameForm.SenseiUpMax, 0 , 1 ,1);
                g.SetColor(30,30,30);
                g.DrawString("決定" ,120,200 ,GDxConst.ALIGN_CENTER);







                
               
                
            }
        ///////////////
            if (GameForm.ModeForm == 51) {


                // The event always uses human 1's face and body for the runner, whatever
                // HumanIndex was before, and the new value stays for any later use.
                GameForm.HumanIndex = 1;





                GameForm.DrawWindow(g,214,176,11,"イベント");

                GameForm.DrawBox(g ,20,66,220,212);


                int pose = 0;
                // The run cycle is 3, 46, 3, 47. It changes every 6 ticks of PanAnime at PanSpeed
                // 20 or less and every 4 ticks above that. For example PanAnime 13 at low speed
                // gives 13/6%4 = 2, which is pose 3. A jump overrides the cycle with pose 46.
                if (GameForm.PanSpeed <= 20) {
                    if (GameForm.PanAnime / 6 % 4 == 0) {
                        pose = 3;
                    }else if (GameForm.PanAnime / 6 % 4 == 1) {
                        pose = 46;
                    }else if (GameForm.PanAnime / 6 % 4 == 2) {
                        pose = 3;
                    }else if (GameForm.PanAnime / 6 % 4 == 3) {
                        pose = 47;
                    }   
                }else {
                    if (GameForm.PanAnime / 4 % 4 == 0) {
                        pose = 3;
                    }else if (GameForm.PanAnime / 4 % 4 == 1) {
                        pose = 46;
                    }else if (GameForm.PanAnime / 4 % 4 == 2) {
                        pose = 3;
                    }else if (GameForm.PanAnime / 4 % 4 == 3) {
                        pose = 47;
                    }   
                }
                if (GameForm.PanJumpOn > 0) {pose = 46;}
                    // The whole 180 by 80 frame is drawn unclipped first. The clip then limits the
                    // scrolling layers to the 178 by 78 interior.
                    g.DrawImage(GameForm.imgEvent[0],30,72, 0, 0 , 180 ,80 );
                     
                        g.SetClip(31,73,178,78);
                    // Positions are stored scaled by 10. The background tile is 178 pixels
                    // wide and drawn twice, the second copy 178 pixels further right, so it
                    // scrolls with no gap.
                    g.DrawImage(GameForm.imgEvent[0],30 - (GameForm.PanSceneX /10  % 178) ,72, 1, 0 , 178 ,80 );
                    g.DrawImage(GameForm.imgEvent[0],208- (GameForm.PanSceneX / 10 % 178) ,72, 1, 0 , 178 ,80 );
                    g.SetColor(255,255,255);
                    // White 3 by 16 bars mark the start and goal. World x is divided by 10 and the
                    // camera offset PanSceneX/10 is subtracted, the same conversion used for every
                    // runner and human below.
                    g.FillRect(-(GameForm.PanSceneX / 10) + GameForm.PanStartX / 10,132,3,16);
                    g.FillRect(-(GameForm.PanSceneX / 10) + GameForm.PanGoalX / 10,132,3,16);
                    //数え人間の描画
                    
                    for (int i = 0; i < GameForm.PanMax; i++) {
                  
                         // Counted humans stand 26 px to the right of their own PanX position,
                         // with face 0, body 6 and pose 68.
                         GameForm.DrawHuman(g,-(GameForm.PanSceneX / 10) +
                           GameForm.PanX[i] / 10 + 26 ,
                             GameForm.PanY[i] / 10 , 0 , 6, 68 );
                    
                    }
                      
                      // The runner's shadow stays on y 142 while the body rises by PanJumpY/25.
                      // The jump height is scaled by 25, not by 10 like the other positions.
                      g.DrawImage(GameForm.imgMain,- (GameForm.PanSceneX / 10) + GameForm.PanHumanX / 10 + 1 ,142,101,5,13,3);
                    GameForm.DrawHuman(g,-(GameForm.PanSceneX / 10) + GameForm.PanHumanX / 10 
                        ,GameForm.PanHumanY / 10 + GameForm.PanJumpY / 25 ,GameForm.HumanFace[GameForm.HumanIndex] ,GameForm.HumanBody(GameForm.HumanIndex) , pose );

                    for (int i = 0; i < GameForm.PanMax; i++) {
                        // PanOK 0 draws a bobbing fish sprite (PanMoveY/10) at that slot. Any
                        // other value draws speech bubble 98 up and to the right of the counted
                        // human.
                        if( GameForm.PanOK[ i ] == 0 ){
                          g.DrawImage(GameForm.imgBodyFish , -(GameForm.PanSceneX / 10)+GameForm.PanX[i] / 10 ,  
                           GameForm.PanY[i] / 10  + GameForm.PanMoveY[i] /  10    ,0 ,170 ,16,16);
                        }else{
                        GameForm.DrawFuki2 (g ,-(GameForm.PanSceneX / 10)+GameForm.PanX[i] / 10  +28,
                              GameForm.PanY[i] / 10  - 22,98);
                        }
                     }
                    g.ClearClip();
                    g.SetColor(30,30,30);
                    g.DrawString("山本太郎くん",48,176);

                    // PanGet is the running count of items obtained in this event.
                    g.DrawString( GameForm.PanGet +"個獲得",192,176 ,GDxConst.ALIGN_RIGHT);

                    // Once FormUnload is 1, a small continue mark blinks in 8-tick halves at the
                    // bottom right.
                    if (GameForm.FormUnload == 1 && GameForm.KeyAnimeT / 8 % 2== 0) {

                        g.DrawImage(GameForm.imgMain,208 ,213 ,60,0 ,6,3);


                    }
                    // Kind-2 touch with no rectangle, the same call that closes mode 54.
                    GameView.AddTouch(2);
            }




            if (GameForm.ModeForm == 52) {
                
                if (GameForm.FormX == 0) {
                    // FormX 0 is item use and FormX 1 is item crafting. Both titles show the
                    // 1-based position StatusX+1 out of ItemListMax.
                    GameForm.DrawWindow(g,208,138,11, LT("アイテム使用") + " " + (GameForm.StatusX+1) + "/" + GameForm.ItemListMax);
                }else {
                    GameForm.DrawWindow(g,208,138,11, LT("アイテム制作") + " " + (GameForm.StatusX+1) + "/" + GameForm.ItemListMax);
                }




                
                g.SetColor(30,30,30);
                g.DrawString(GameForm.ItemName[GameForm.ItemList[GameForm.StatusX]],120,86,GDxConst.ALIGN_CENTER);
                GameForm.DrawBox(g , 23, 101, 215 , 179 ) ;

                g.DrawImage(GameForm.imgMain,30  - (GameForm.KeyAnimeT /4 %3) + 5 ,66,20,0,4,8);
                g.DrawImage(GameForm.imgMain,206 + (GameForm.KeyAnimeT /4 %3) - 5 ,66,16,0,4,8);


                // The left and right arrow touches pass seb[0] with the direction pairs (3, 16)
                // and (1, 18). They move with the arrow sprites because they use the same
                // KeyAnimeT offset.
                GameView.AddTouch(g, 1, 35 - (GameForm.KeyAnimeT /4 %3) ,69, apdat_.resCom_.seb[0] , 3, 16 );
                GameView.AddTouch(g, 1, 201 + (GameForm.KeyAnimeT /4 %3) ,69, apdat_.resCom_.seb[0] , 1, 18 );
                
                g.DrawImage(GameForm.imgItem,36,110,0,0,40,40);

                // Item icons lie in a grid 6 per row with 24-px cells starting at x 40. For
                // example item 8 is column 2, row 1, which is source (88, 24).
                g.DrawImage(GameForm.imgItem,44,118,40+(24*(GameForm.ItemList[GameForm.StatusX]%6)),24*(GameForm.ItemList[GameForm.StatusX]/6),24,24);
                
                g.SetColor(30,30,30);
                
                if (GameForm.ItemHave[GameForm.ItemList[GameForm.StatusX]] == 0) {
                    // An owned count of zero shows a word in Japanese and the digit 0 otherwise.
                    // Other counts go through the "<0>個" template.
                    g.DrawString(Jp() ? "なし" : "0" ,83,158 ,GDxConst.ALIGN_RIGHT);
                }else {
                    g.DrawString(LT("<0>個" ,GameForm.ItemHave[GameForm.ItemList[GameForm.StatusX]])  ,83,158 ,GDxConst.ALIGN_RIGHT);
                }
                g.SetColor(60,100,200);
                g.DrawString("所有" ,35,158 );

                

                //説明
                
                    g.SetColor(60,100,200);
                    // In the memo, each '|' becomes a newline so that one DrawString call lays out
                    // every line. Mode 47 splits on the same character instead.
                    g.DrawString
                    (StringUtil.Replace( LT(GameForm.ItemMemo[GameForm.ItemList[GameForm.StatusX]]),"|","\n")
                    ,90,119 );
                    




                if (GameForm.FormX == 0) {

                    g.SetColor(159,189,255);
                    g.FillRect(82,181,76,14);
                    GameView.AddTouch(g, 3, 82, 181, 76, 14, 65536 * 2);
                    g.DrawImage( GameForm.imgMain ,156+ GameForm.KeyAnimeT /6%2  ,184, 66,0,16,10  );
                    g.SetColor(30,30,30);
                    g.DrawString("使う" ,120, 182 ,GDxConst.ALIGN_CENTER);

                }else if (GameForm.FormX == 1) {

                    

                    int x2= 88;
                    int y2=146;
                    int shortType = -1;
                    // shortType ends up as the last research type that cannot be paid for. If any type
                    // is short, the craft button is replaced by a shortage message.
                    for (int b = 0; b < 3; b++) {
                        
                        g.DrawImage(GameForm.imgDataIcon,x2+(40*b),y2+10-1 ,0+16*b ,16,16,16 );
                        // The check compares ItemCost for research type b with KenkyuPoint[b]. The
                        // number shown is ItemKenkyu for that type, negated when the player is
                        // short.
                        if (GameForm.ItemCost(GameForm.ItemList[GameForm.StatusX],b) > GameForm.KenkyuPoint[b]) {
                        shortType = b;
                        GameForm.DrawYen(g,x2 + (40*b)+36, y2+ 11 + 12 - 10,-GameForm.ItemKenkyu[GameForm.ItemList[GameForm.StatusX]][b] , 0,1 );
                        }else{
                        GameForm.DrawYen(g,x2 + (40*b)+36, y2+ 11 + 12 - 10,GameForm.ItemKenkyu[GameForm.ItemList[GameForm.StatusX]][b]  , 0,1);
                        }
                    }
                    if (shortType == -1) {
                        g.SetColor(159,189,255);
                        g.FillRect(82,181,76,14);
                        GameView.AddTouch(g, 3, 82, 181, 76, 14, 65536 * 2);
                        g.DrawImage( GameForm.imgMain ,156+ GameForm.KeyAnimeT /6%2  ,184, 66,0,16,10  );
                        g.SetColor(30,30,30);

                        g.DrawString("制作する" ,120, 182 ,GDxConst.ALIGN_CENTER);
                    }else {


                        g.SetColor(30,30,30);
                        g.DrawString( LT("<0>ﾎﾟｲﾝﾄが足りません" , LT(GameForm.KenkyuString[shortType])), 120 , 182 ,GDxConst.ALIGN_CENTER);
                    }
                }
               
                
               
                
            }
            if (GameForm.ModeForm == 53) {
                    
                // SeitoList is rebuilt every frame from enabled HumanSyurui-0 humans whose club is
                // List[StatusX]. SeitoList must hold every such human, or the write throws.
                GameForm.SeitoListMax = 0;
                for (int i = 0; i < GameForm.HumanMax; i++) {
                    if (GameForm.HumanEnabled[i] > 0 && (GameForm.HumanSyurui[i] == 0) && (GameForm.HumanBukatu[i] == GameForm.List[GameForm.StatusX]
                    )) {
                        GameForm.SeitoList[GameForm.SeitoListMax++] = i;
                    }
                }
                GameForm.DrawWindow(g,220,170,11,LT("部活動")+" "+ (GameForm.StatusX+1) +"/"+ GameForm.ListMax );




                
                
                
                
                g.SetColor(30,30,30);
                g.DrawString(GameForm.BukatuName[GameForm.List[GameForm.StatusX]],64,70,GDxConst.ALIGN_CENTER);

                GameForm.DrawBox(g ,17,85,219,195);
                //矢印
                if (GameForm.ListMax > 0) {
                    g.DrawImage(GameForm.imgMain,30  - (GameForm.KeyAnimeT /4 %3) + 5 ,50,20,0,4,8);
                    g.DrawImage(GameForm.imgMain,206 + (GameForm.KeyAnimeT /4 %3) - 5 ,50,16,0,4,8);

                    GameView.AddTouch(g, 1, 35 - (GameForm.KeyAnimeT /4 %3) ,53 ,apdat_.resCom_.seb[0] , 3, 16);
                    GameView.AddTouch(g, 1, 201 + (GameForm.KeyAnimeT /4 %3) ,53, apdat_.resCom_.seb[0] ,  1, 18);

                }

                //スクロールの問題
                if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_) {
                    scrollValue_ = GameForm.FormY;
                    select_ = GameForm.StatusY + scrollValue_;
                }
                // The scroll total is the number of 6-member pages plus one summary page. For
                // example 13 members give 12/6+1+1 = 4. Zero members give (-1)/6 = 0 under C#
                // truncation, so there are still 2 pages.
                GameView.AddTouch(g, 12, 219, 86, 3, 107, (65536 * 4), TouchOption.Create(
                    new int[]{((GameForm.SeitoListMax - 1) / 6 + 1) + 1, 1 , (65536 * 2)}).Flag(4));
                 // FormY 0 is the summary page. Any higher FormY lists members from index
                 // (FormY-1)*6.
                 if (GameForm.FormY == 0) {
                        GameForm.DrawBillSample(g,34,123 ,GameForm.KentikuPointIndex[80] );
                    
                    // Club icons lie in a grid 10 per row with 20-px cells. For example icon 23 is
                    // source (60, 40).
                    g.DrawImage(GameForm.imgBill[16],40,112, 20* (GameForm.BukatuIcon[GameForm.List[GameForm.StatusX]] % 10) ,
                   20 * (GameForm.BukatuIcon[GameForm.List[GameForm.StatusX]] / 10) ,20,20);
                   
                // roomCount counts the enabled buildings tied to this club. The entry button is hidden
                // when the count is 0.
                int roomCount=0;  //クラブ発見数
                for (int j = 0; j < GameForm.BillMax; j++) {
                    if (GameForm.BillEnabled[j] > 0 && ( GameForm.BillBukatu[j]== GameForm.List[GameForm.StatusX]
                    )) {
                        roomCount++;
                    }
                }

                //ゲンジン
                for (int a = 0; a < GameForm.SeitoListMax; a++) {
                    // Up to 11 members are drawn 16 px apart from x 32. The a < 11 test keeps the
                    // last one at x 192, inside the box.
                    if (GameForm.HumanEnabled[GameForm.SeitoList[a]] > 0 && (GameForm.HumanSyurui[GameForm.SeitoList[a]] == 0) 
                    && (GameForm.HumanBukatu[GameForm.SeitoList[a]] == GameForm.List[GameForm.StatusX]
                    )&& a < 11 ) {

                        
                        GameForm.DrawHuman(g,32 + a * 16,160 ,(int)GameForm.HumanFace[GameForm.SeitoList[a]]
                                ,GameForm.HumanBody(GameForm.SeitoList[a]) ,6
                        ,(int)GameForm.HumanFireNow[GameForm.SeitoList[a]] );

                    }

                }



                
                
                
                    
                    
                    g.SetColor(60,100,200);
                    
                
                  g.DrawString("大会の最高順位"  ,116,94);
                  
                g.DrawString("遠征"  ,116,126);
                g.DrawString("期間"  ,116,142);
                    g.SetColor(30,30,30);
                  g.DrawString(LT("所属  <0>人",GameForm.SeitoListMax)  ,208,70,GDxConst.ALIGN_RIGHT);

                  
                  
                  
                  
                 // FormX 0 shows the tournament button only when the club has members and at least
                 // one room. FormX 1 and 2 show their join buttons without either check.
                 if (GameForm.FormX == 0) {
                 if (GameForm.SeitoListMax == 0) {
                  g.DrawString("所属部員はいません",120,170 ,GDxConst.ALIGN_CENTER);
                 }else if (roomCount == 0 ) {
                  g.DrawString("校内に部室がありません",120,198 ,GDxConst.ALIGN_CENTER);
                 }else {
                 
                    g.SetColor(159,189,255);
                    g.FillRect(82,197,76,14);
                    GameView.AddTouch(g, 3, 82, 197, 76, 14, 65536 * 2);
                    g.DrawImage( GameForm.imgMain ,156+ GameForm.KeyAnimeT /6%2  ,200, 66,0,16,10  );
                  g.SetColor(30,30,30);
                  g.DrawString("大会に出場" ,120,198 ,GDxConst.ALIGN_CENTER);
                 }
                 }else if (GameForm.FormX == 1) {
                    g.SetColor(159,189,255);
                    g.FillRect(76,197,88,14);
                    GameView.AddTouch(g, 3, 76, 197, 88, 14, 65536 * 2);
                    g.DrawImage( GameForm.imgMain ,162+ GameForm.KeyAnimeT /6%2  ,200, 66,0,16,10  );
                  g.SetColor(30,30,30);
                  g.DrawString("この部にする" ,120,198 ,GDxConst.ALIGN_CENTER);

                 }else if (GameForm.FormX == 2) {
                    g.SetColor(159,189,255);
                    g.FillRect(88,197,64,14);
                    GameView.AddTouch(g, 3, 88, 197, 64, 14, 65536 * 2);
                    g.DrawImage( GameForm.imgMain ,150+ GameForm.KeyAnimeT /6%2  ,200, 66,0,16,10  );
                  g.SetColor(30,30,30);
                  g.DrawString("入部する" ,120,198 ,GDxConst.ALIGN_CENTER);
 

                 }
                  g.SetColor(30,30,30);
                  g.DrawString(YEN(GameForm.BukatuHiyou[GameForm.List[GameForm.StatusX]]) ,206,126 ,GDxConst.ALIGN_RIGHT);
                  g.DrawString(LT("<0>週間",GameForm.BukatuKikan[GameForm.List[GameForm.StatusX]]) ,206,142 ,GDxConst.ALIGN_RIGHT);
                  
                // A best rank of 0 means the club has never entered, which is shown as a word
                // instead of a rank.
                int bestRank=GameForm.BukatuMaxChart[GameForm.List[GameForm.StatusX]];    
                  if (bestRank == 0) {
                    g.DrawString(   "未出場" ,206,110 ,GDxConst.ALIGN_RIGHT);
                  }else {
                    g.DrawString(   LT("<0>位", bestRank) ,206,110 ,GDxConst.ALIGN_RIGHT);
                  }
                  }else if (GameForm.FormY >= 1) {
                    g.SetColor(60,100,200);
                  
                 if (GameForm.SeitoListMax == 0) {
                  g.SetColor(96,96,96);
                  g.DrawString("部員はいません", 48,94);
                 }else {
                  g.SetColor(60,100,200);
                  g.DrawString(  LT("部員が <0>人います" ,GameForm.SeitoListMax)   ,120,198 ,GDxConst.ALIGN_CENTER);
                  
                 }

                  String[] labels = new String[]{"頭脳",
        "運動",
        "人気"};
        
                  g.SetColor(60,100,200);
                for (int j = 0; j < 3; j++) {
                    g.DrawString( LT(labels[j])  ,54+(32*j)+15+70,70 ,GDxConst.ALIGN_CENTER);
                }
                
                 // Member rows: row a shows SeitoList[(FormY-1)*6 + a]. For example FormY 2 and a
                 // 3 give member 9. Rows past SeitoListMax are left blank.
                 for (int a = 0; a < 6; a++) {
                     
                 if ((GameForm.FormY-1)*6+a < GameForm.SeitoListMax ) {
                     // The face clip is 16 by 18 so that only the head shows in the row. The name
                     // clip spans x 46 to 124, which cuts off long names before the stat columns.
                     g.SetClip(27, 94+(16*a)-13+12 -4 , 16 , 18 );
                     GameForm.DrawHuman(g,27,94+(16*a)-13+12 -4 ,GameForm.HumanFace[GameForm.SeitoList[(GameForm.FormY-1)*6+a]]  ,GameForm.HumanBody(GameForm.SeitoList[(GameForm.FormY-1)*6+a]) ,3 );
                     g.ClearClip();
                     g.SetColor(30,30,30);
                      g.SetClip(46,0,78,240);
                     g.DrawString( LF("11,+1,+1"), (GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.SeitoList[(GameForm.FormY-1)*6+a]]]) ,48,106+(16*a)-12 );
                     g.ClearClip();
                    for (int b = 0; b < 3; b++) {
                        // Three stats from ZyuminParaNow2 (b = 0 to 2) sit in 30-px columns under
                        // the three headers, moved 6 px right when Jp() is false.
                        GameForm.DrawYen(g,140 + (30* b)+2 +(Jp() ? 0 : 6),106+(16*a)-10
                         , GameForm.ZyuminParaNow2(GameForm.HumanZyumin[GameForm.SeitoList[(GameForm.FormY-1)*6+a]] , b)
                        ,0,1,1);
                    }
                  
                 }

                 }
                 
                 }
                
               
                
            }


            if (GameForm.ModeForm == 54) {
                // The sound plays once, on the frame where FormTime is exactly 1.
                if (GameForm.FormTime == 1) {
                    apdat_.PlaySe(22);
                }

                GameForm.DrawWindow(g,214,176,11,"アイテム使用");

                GameForm.DrawBox(g ,20,66,220,212);
                GameForm.DrawEvent(g, 30, 72 ,GameForm.EventGraphic);


                g.SetClip(30,72,180,80);
                
                //キャラ
                if (GameForm.FormTime >= 45) {
                    int walkTime = GameForm.FormTime - 45 + 6;
                    GameForm.DrawHuman(g,112,116,(int)GameForm.HumanFace[GameForm.HumanIndex]
                            ,GameForm.HumanBody(GameForm.HumanIndex), 6 + GameForm.WalkAnime[ walkTime / 6 % 4] , GameForm.HumanFireNow[GameForm.HumanIndex]);
                }else {
                GameForm.DrawHuman(g,112,116,(int)GameForm.HumanFace[GameForm.HumanIndex]
                ,GameForm.HumanBody(GameForm.HumanIndex), 6 , (int)GameForm.HumanFireNow[GameForm.HumanIndex]);
                
                }

                
                int slideSpeed=42;
                // Easing table for the falling item: its offset grows 3 px per tick and then
                // slows, reaching 42 at tick 21 and holding there. For example FormTime 10 gives
                // 28, so the item is drawn at y 76.
                int[] SlideUp  = { 0,3,6,9,12,15,18,21,24,26,28,30,32,34,
                                    35, 36,37,38,39,40,41, 42 };

                if (GameForm.FormTime < SlideUp.Length) {
                    slideSpeed = SlideUp[GameForm.FormTime];

                }

                // The item picture shows until tick 45. After that, effect bubble ItemKoukaFuki
                // replaces it when that value is 0 or more.
                if (GameForm.FormTime < 45) {
                //食べてる
                        g.DrawImage(GameForm.imgItem,108,48+slideSpeed, 40 + (24*(GameForm.ItemIndex%6)), (24*(GameForm.ItemIndex/6)),24,24);
                }else {



                
                                    if (GameForm.ItemKoukaFuki >= 0) {
                                        GameForm.DrawFuki(g,120,94,GameForm.ItemKoukaFuki);
                                    }
                }
                // The sparkle plays from tick 20 to 46. Its 5 frames are 26 px apart vertically
                // and change every 3 ticks. For example FormTime 30 gives 10%5 = 0, which is
                // source y 0.
                if (GameForm.FormTime >= 20 && GameForm.FormTime < 47) {
                        g.DrawImage(GameForm.imgKirakira,98 ,116,0,26  * (GameForm.FormTime /3 %5),44,26);
                }


                g.ClearClip();






                int add=0;

                if (GameForm.FormTime >= 45) {
                    int yy = 0;
                    // KaiwaLine holds three lines per page. The text is moved down by 16
                    // when lines 2 and 3 are empty, or by 8 when only line 3 is empty, which keeps
                    // short text centred.
                    if (GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + 1] == "" && GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + 2] == "") {
                        yy = 16;
                    }else if (GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + 2] == "") {
                        yy = 8;
                    }
                    // Each line is drawn twice, first in a pale colour 1 px lower and then in
                    // blue, giving a shadowed look.
                    for (int a = 0; a < 3; a++) {
                 g.SetColor(220,240,255);
                        g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + a],120,108+(16*(4+a))+yy+1-12,GDxConst.ALIGN_CENTER);
                 g.SetColor(30,70,170);
                        g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + a],120,108+(16*(4+a))+yy-12,GDxConst.ALIGN_CENTER);
                    }

                    // FormUnload is set on the first even 6-tick half after tick 45 and stays 1.
                    // The continue mark blinks on the same halves.
                    if (GameForm.KeyAnimeT / 6 % 2 == 0) {
                        GameForm.FormUnload = 1;
                        g.DrawImage(GameForm.imgMain,208 ,60 + add + 153 ,60,0 ,6,3);
                    }
                }
                g.ClearClip();
                GameView.AddTouch(2);

            }




            if (GameForm.ModeForm == 55) {
                
                
                GameForm.DrawWindow(g,220,170,11,"新しい制服を決めましょう");
              




    


                GameForm.DrawBox(g ,17,85,219,195);

                
                g.SetColor(60,100,200);
                
                g.SetColor(60,100,200);
                
               
                    g.DrawString( LT("変更費用は <0>です", YEN(GameForm.SeifukuHiyou)),120,70,GDxConst.ALIGN_CENTER);
                
                // The hint line follows StatusY: 0 is the top item, 1 and 2 are the uniform rows,
                // and anything else is the confirm row.
                if (GameForm.StatusY == 0) {
                    g.DrawString("↑↓ｷｰで移動 決定で学校名変更",120,173,GDxConst.ALIGN_CENTER);
                }else if (GameForm.StatusY >= 1 && GameForm.StatusY <= 2) {
                    g.DrawString("← → キーで制服を変更",120,173,GDxConst.ALIGN_CENTER);

                }else {
                    g.DrawString("決定キーで変更します",120,173,GDxConst.ALIGN_CENTER); 
                }
                
                //名称
                g.SetColor(60,100,200);
                g.DrawString("男子の制服",84,122);
                g.DrawString("女子の制服",84,148);

                // The two previews use SetNextSeiTemp as their bodies, with face 0 for the boy and
                // face 35 for the girl, and share the walk cycle.
                GameForm.DrawHuman(g,32,126,0  , GameForm.SetNextSeiTemp[0]  ,6 + GameForm.WalkAnime[ GameForm.KeyAnimeT /6%4]  );


                GameForm.DrawHuman(g,54,126, 35 , GameForm.SetNextSeiTemp[1]  ,6 + GameForm.WalkAnime[ GameForm.KeyAnimeT /6%4]  );
               
                //項目
                
                    g.SetColor(159,189,255);
                // The highlight and arrows follow StatusY 0 to 3. The touches below are registered
                // for every row whichever one is highlighted.
                if (GameForm.StatusY == 0) {

                    g.FillRect(104,95,100,14);
                    g.DrawImage( GameForm.imgMain ,202+ GameForm.KeyAnimeT /6%2  ,97, 66,0,16,10  );

                }else if (GameForm.StatusY == 1) {
                    g.FillRect(157,120,46,14);
                    g.DrawImage(GameForm.imgMain,150  - (GameForm.KeyAnimeT /4 %3),123,20,0,4,8);
                    g.DrawImage(GameForm.imgMain,206 + (GameForm.KeyAnimeT /4 %3),123,16,0,4,8);
                }else if (GameForm.StatusY == 2) {
                    g.FillRect(157,146,46,14);
                    g.DrawImage(GameForm.imgMain,150  - (GameForm.KeyAnimeT /4 %3),149,20,0,4,8);
                    g.DrawImage(GameForm.imgMain,206 + (GameForm.KeyAnimeT /4 %3),149,16,0,4,8);
                }else if (GameForm.StatusY == 3) {
                    g.FillRect(82,197,76,14);
                    g.DrawImage( GameForm.imgMain ,156+ GameForm.KeyAnimeT /6%2  ,199, 66,0,16,10  );
                }
                GameView.AddTouch(g, 3, 104, 95, 100, 14, (65536*2) | 0);
                GameView.AddTouch(g, 3, 157, 120, 46, 14, (65536 * 2) | 1);
                GameView.AddTouch(g, 28, 150  - (GameForm.KeyAnimeT /4 %3),123 ,0,8, (65536*2) | 1, TouchOption.Create().ExtendValues(65536 * 1 + 16).Margin(35,25,15,15));
                GameView.AddTouch(g, 27, 206 + (GameForm.KeyAnimeT /4 %3),123 ,0,8, (65536*2) | 1, TouchOption.Create().ExtendValues(65536 * 1 + 18).Margin(25,35,15,15));

                GameView.AddTouch(g, 3, 157, 146, 46, 14, (65536 * 2) | 2);
                GameView.AddTouch(g, 28, 150  - (GameForm.KeyAnimeT /4 %3),149 ,0,8, (65536 * 2) | 2, TouchOption.Create().ExtendValues(65536 * 1 + 16).Margin(35,25,15,15));
                GameView.AddTouch(g, 27, 206 + (GameForm.KeyAnimeT /4 %3),149 ,0,8, (65536 * 2) | 2, TouchOption.Create().ExtendValues(65536 * 1 + 18).Margin(25,35,15,15));

                GameView.AddTouch(g, 3, 82, 197, 76, 14, (65536 * 2) | 3);

                
                 int d = 0;
                int f2= 0;
                // Counts the enabled uniforms for both sexes, looping over the length of the boys'
                // array. The girls' array must be at least that long.
                for (int a = 0; a < GameForm.SeifukuEnabled[0].Length; a++)
                  {
                    if (GameForm.SeifukuEnabled[0][a] == 1) { d+=1; }
                    if (GameForm.SeifukuEnabled[1][a] == 1) { f2+=1; }
                  }
                g.SetColor(30,30,30);


                  g.DrawString(LT("男子 <0>種類  女子 <1>種類", (d +"\t" +f2)),120,96,GDxConst.ALIGN_CENTER); 


                g.SetColor(30,30,30);
                 
                    // SetSeifukuIndex is stored from 0 and shown from 1, so index 0 reads as
                    // number 1.
                    g.DrawString(LT("その <0>",(GameForm.SetSeifukuIndex[0]+1)),180,121,GDxConst.ALIGN_CENTER);
                        g.DrawString(LT("その <0>",(GameForm.SetSeifukuIndex[1]+1)),180,147,GDxConst.ALIGN_CENTER);
                
                g.SetColor(30,30,30);
                g.DrawString("変更決定",120,198,GDxConst.ALIGN_CENTER); 
                 
                


            }
        }
  }
}
