/*
 * Draws two SubForm screens into g from GameForm's shared statics. With ModeForm 11 it draws the
 * information panel for the building at GameForm.BillIndex; with ModeForm 12 it draws the paged
 * lists. The panel picks its layout from the building's KentikuMode, KentikuPoint and
 * KentikuSeichoMax, then from FormY. The lists pick theirs from FormPageNow and FormX. Both draw
 * at fixed coordinates and register touch areas with GameView.AddTouch as they go. The cursor
 * fields select_ and scrollValue_ are re-derived from GameForm.StatusY and FormY on each draw, so
 * the statics stay the source of truth.
 */
using System;
using System.Collections.Generic;

using kairo.unity.ui;

namespace form {
  /// <summary>
  /// フォーム拡張クラス。
  /// 追加標準要素などを記述します。
  /// </summary>
  public partial class SubForm : MyFormBase {
    /// <summary>施設の情報。</summary>
    private void DrawFacilityAndLists(Graphics g) {
      // These locals are reused across branches with different meanings, so each branch sets them
      // before reading them.
      int i, j, k = 0, zm, zd, l = 0, v;
      Font fo = g.GetFont(null);
      if(GameForm.ModeForm == 11) {
        errorFunc_ = 11100;
        // Rebuilt on every draw. SenmonList gets, in ascending order, each spot index whose count
        // in BillSenmon for this building is above zero, and SenmonListMax becomes its length.
        GameForm.SenmonListMax = 0;
        for(i = 0; i < GameForm.SenmonMax; i ++) {
          if(GameForm.BillSenmon[GameForm.BillIndex][i] > 0) {
            GameForm.SenmonList[GameForm.SenmonListMax ++] = i;
          }
        }
        GameForm.DrawWindow(g, 220, 170, 11, "施設の情報");
        errorFunc_ = 11110;
        // select_ is the absolute row and scrollValue_ the first visible row. When either
        // disagrees with StatusY (the row within the page) and FormY, both are taken again from
        // the statics: FormY 2 and StatusY 3 give scrollValue_ 2 and select_ 5.
        if(GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_) {
          scrollValue_ = GameForm.FormY;
          select_ = GameForm.StatusY + scrollValue_;
        }
        errorFunc_ = 11115;
        // noRoad is set only on page 0 of a building whose KentikuMode is not 5, and only when
        // both BillGoBack entries are negative. It then keeps the other texts off the y 198 line,
        // where the red warning is drawn.
        int noRoad = 0;
        if(GameForm.FormY == 0 && GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]] != 5) {
          if(GameForm.BillGoBack[GameForm.BillIndex][0] < 0 && GameForm.BillGoBack[GameForm.BillIndex][1] < 0) {
            g.SetColor(255, 30, 30);
            g.DrawString("正門と道がつながっていません", 120, 198, 2);
            noRoad = 1;
          }
        }
        errorFunc_ = 11120;
        // The first matching test chooses the layout, in this order: KentikuMode 5, KentikuMode 6,
        // KentikuPoint 11, a first KentikuSeichoMax entry of 1 or more, or else the general
        // layout. Reordering the tests changes which screen a building gets.
        if(GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]] == 5) {
          errorFunc_ = 11130;
          GameForm.DrawBox(g, 17, 85, 219, 195);
          surface.GameView.AddTouch(g, 12, 219, 85, 3, 108, 0x100000, 
            kairo.unity.surface.TouchOption.Create(new int[] { 1, 1, 0 }));
          int fx = 0;
          // KentikuKatati 1 and 2 shift the sample drawing 15 pixels right or left. The same
          // adjustment is repeated in every layout that draws the sample.
          if(GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]] == 1) {
            fx = 15;
          }
          else if(GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]] == 2) {
            fx = -15;
          }
          GameForm.DrawBillSample(g, 90 + fx, 124, GameForm.BillKentiku[GameForm.BillIndex]);
          g.SetColor(60, 100, 200);
          g.DrawString(GameForm.BillName2(GameForm.BillIndex), 120, 70, 2);
          g.SetColor(30, 30, 30);
          g.DrawString("近くを通る人にリラックス", 120, 158, 2);
          g.DrawString("効果をもたらす可能性がある", 120, 174, 2);
          // noRoad is always 0 in this layout, because the road check above skips KentikuMode 5,
          // so the upkeep line is always drawn. An upkeep of 0 shows a fixed word instead of an
          // amount.
          if(noRoad == 0) {
            g.SetColor(60, 100, 200);
            g.DrawString("毎月の維持費", 32, 198);
            g.SetColor(30, 30, 30);
            if(GameForm.KentikuIzihi[GameForm.BillKentiku[GameForm.BillIndex]] == 0) {
              g.DrawString("なし", 208, 198, 4);
            }
            else {
              g.DrawString(YEN(GameForm.KentikuIzihi[GameForm.BillKentiku[GameForm.BillIndex]]), 208, 198, 4);
            }
          }
        }else if(GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]] == 6) {
          errorFunc_ = 11150;
          GameForm.DrawBox(g, 17, 85, 219, 195);
          surface.GameView.AddTouch(g, 12, 219, 85, 3, 106, 0x100000, 
            kairo.unity.surface.TouchOption.Create(new int[] { 1, 1, 0 }));
          g.SetColor(60, 100, 200);
          // The title depends on whether this building is the one stored in GakuenBillKoumon.
          if(GameForm.GakuenBillKoumon == GameForm.BillIndex) {
            g.DrawString(LT("<0> 正門", GameForm.SchoolName), 120, 70, 2);
          }
          else {
            g.DrawString(LT("<0> 裏門", GameForm.SchoolName), 120, 70, 2);
          }
          int fx = 0;
          if(GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]] == 1) {
            fx = 15;
          }
          else if(GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]] == 2) {
            fx = -15;
          }
          GameForm.DrawBillSample(g, 90 + fx, 129, GameForm.BillKentiku[GameForm.BillIndex]);
          g.SetColor(30, 30, 30);
          g.DrawString("人々が登下校に使います", 120, 170, 2);
          g.SetColor(60, 100, 200);
          if(noRoad == 0) {
            if(GameForm.KentikuIzihi[GameForm.BillKentiku[GameForm.BillIndex]] == 0) {
              g.DrawString("毎月の維持費", 32, 198);
              g.DrawString("なし", 208, 198, 4);
            }
            else {
              g.SetColor(60, 100, 200);
              g.DrawString("毎月の維持費", 32, 198);
              g.DrawString(YEN(GameForm.KentikuIzihi[GameForm.BillKentiku[GameForm.BillIndex]]), 208, 198, 4);
            }
          }
        } else if(GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.BillIndex]] == 11) {
          GameForm.DrawBox(g, 17, 85, 219, 195);
          surface.GameView.AddTouch(g, 12, 219, 86, 3, 106, 0x100000, 
            kairo.unity.surface.TouchOption.Create(new int[] { 1, 1, 0 }));
          g.SetColor(60, 100, 200);
          g.DrawString(GameForm.SchoolName + " " + LT(
            GameForm.KentikuName[GameForm.BillKentiku[GameForm.BillIndex]]), 120, 70, 2);
          // The clip keeps the sample inside the left panel. ClearClip must follow before the rows
          // are drawn, or they would be cut too.
          g.SetClip(24, 93, 80, 94);
          g.SetColor(225, 230, 255);
          GameForm.DrawBillSample(g, 34, 149, GameForm.BillKentiku[GameForm.BillIndex]);
          g.ClearClip();
          g.SetColor(159, 189, 255);
          // Row n of the member list has its text at y = 90 + 19 × (n + 1) - 12, and the highlight
          // starts one pixel above that. StatusY 0 gives a rectangle at y 96 and text at 97.
          g.FillRect(112, 90 + 19 * (1 + GameForm.StatusY) - 12 - 1, 100, 14);
          // KeyAnimeT / 6 % 3 moves the cursor 0, 1 or 2 pixels right, changing every 6 ticks.
          g.DrawImage(GameForm.imgMain,
            208 + GameForm.KeyAnimeT / 6 % 3, 90 + 19 * (1 + GameForm.StatusY) - 11,
            66, 0, 16, 10);
          for(i = 0; i < GameForm.BillInMax[GameForm.BillIndex]; i ++) {
            if(GameForm.BillHuman[GameForm.BillIndex][i] >= 0) {
              // Writes the member's index into the shared GameForm.HumanIndex. After the loop it
              // holds the last occupied slot.
              GameForm.HumanIndex = GameForm.BillHuman[GameForm.BillIndex][i];
              g.SetClip(117, 90 + 19 * (1 + i) - 12 - 5, 16, 18);
              GameForm.DrawHuman(g, 117, 90 + 19 * (1 + i) - 12 - 5,
                GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex),
                3, GameForm.HumanFireNow[GameForm.HumanIndex]);
              g.ClearClip();
              g.SetColor(30, 30, 30);
              g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]],
                136, 90 + 19 * (1 + i) - 12);
            }
            else {
              g.SetColor(96, 96, 96);
              g.DrawString("空き", 140, 90 + 19 * (1 + i) - 12);
            }
          }
          // Touch areas are registered for five rows whatever BillInMax is. Each is tagged 0x20000
          // | row, so the row number sits in the low bits.
          for(i = 0; i < 5; i ++) {
            surface.GameView.AddTouch(g, 3, 112, 90 + 19 * (1 + i) - 12 - 1, 100, 14, 0x20000 | i);
          }
          g.SetColor(30, 30, 30);
          g.DrawString("教員を新規採用", 120, 173);
          if(noRoad == 0) {
            g.SetColor(60, 100, 200);
            g.DrawString("教職員の入れ替えが出来ます", 120, 198, 2);
          }
        } else if(GameForm.KentikuSeichoMax[GameForm.BillKentiku[GameForm.BillIndex]][0] >= 1) {
          GameForm.DrawBox(g, 17, 85, 219, 195);
          surface.GameView.AddTouch(g, 12, 219, 86, 3, 108, 0x40000, 
            kairo.unity.surface.TouchOption.Create(new int[] { 2, 1, 0x20000 }));
          // FormY selects the page of this layout: 0 is the overview and 1 the harvest page.
          if(GameForm.FormY == 0) {
            g.SetClip(25, 95, 79, 62);
            int fx = 0;
            if(GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]] == 1) {
              fx = 15;
            }
            else if(GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]] == 2) {
              fx = -15;
            }
            GameForm.DrawBillSample(g, 34 + fx, 127, GameForm.BillKentiku[GameForm.BillIndex]);
            g.ClearClip();
            g.SetColor(60, 100, 200);
            g.DrawString(GameForm.BillName2(GameForm.BillIndex), 24, 70);
            string rt = LT("<0>人/年", GameForm.BillRaikyaku[GameForm.BillIndex]);
            // The label is drawn only if at least 30 pixels of a 188-pixel line remain after the
            // name, the count and a 6-pixel gap. A combined width of 140 leaves 42 and shows it;
            // 160 leaves 22 and hides it.
            if(188 - (fo.StringWidth(GameForm.BillName2(GameForm.BillIndex) + rt) + 6) >= 30) {
              g.SetColor(60, 100, 200);
              g.DrawString("利用", 212 - fo.StringWidth(rt) - 6, 70, 4);
            }
            g.SetColor(30, 30, 30);
            g.DrawString(rt, 212, 70, 4);
            g.SetColor(60, 100, 200);
            g.DrawString("青春ﾎﾟｲﾝﾄ", 116, 93);
            GameForm.DrawYen(g, 192 + (Jp() ? 0 : 12), 95, GameForm.CallBillSeisyun(GameForm.BillIndex), 0, -1, 1);
            g.SetColor(60, 100, 200);
            g.DrawString("維持費", 116, 118);
            g.SetColor(30, 30, 30);
            g.DrawString(YEN("\\",
              GameForm.KentikuIzihi[GameForm.BillKentiku[GameForm.BillIndex]]),
              212, 118, 4);
            g.SetColor(60, 100, 200);
            g.DrawString("成長", 116, 138);
            g.DrawImage(GameForm.imgMain,  116, 155, 0, 115, 94, 5);
            g.DrawImage(GameForm.imgMain,  210, 155, 0, 115, 1, 5);
            int growth = 0;
            // The guard stops a division by zero: a building with no growth target shows 0% and no
            // filled bar. With 30 of 120 it shows 25% and a bar 30 × 94 / 120 = 23 pixels wide out
            // of 94.
            if(GameForm.BillSeichoMax[GameForm.BillIndex] > 0) {
              growth = GameForm.BillSeichoNow[GameForm.BillIndex] * 100 / GameForm.BillSeichoMax[GameForm.BillIndex];
              g.DrawImage(GameForm.imgMain, 116, 155, 0, 120,
                GameForm.BillSeichoNow[GameForm.BillIndex] * 94 / GameForm.BillSeichoMax[GameForm.BillIndex], 5);
            }
            g.SetColor(30, 30, 30);
            g.DrawString(growth + "%", 212, 138, 4);
            g.SetColor(60, 100, 200);
            if(noRoad == 0) {
              if(GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.BillIndex]] == 10) {
                g.DrawString("周囲の環境によって何かが育つ", 120, 198, 2);
              }
              else {
                // The memo must contain at least one '|' for memoLines[1] to exist. Both parts are
                // copied into the shared KaiwaLine[0] and [1] before drawing.
                string[] memoLines = GameForm.KentikuMemo[GameForm.BillKentiku[GameForm.BillIndex]].Split('|');
                GameForm.KaiwaLine[0] = memoLines[0]; GameForm.KaiwaLine[1] = memoLines[1];
                g.DrawString(GameForm.KaiwaLine[0], 120, 174, 2);
                g.DrawString(GameForm.KaiwaLine[1], 120, 198, 2);
              }
            }
            int plantIndex;
            if(GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.BillIndex]] == 10) {
              g.SetColor(60, 100, 200);
              g.DrawString("最近の収穫", 32, 173);
              for(i = 0; i < 5; i ++) {
                g.SetColor(60, 100, 200);
                g.FillRect(105 + 22 * i - 1, 168, 19, 18);
                g.SetColor(253, 247, 242);
                g.FillRect(105 + 22 * i - 1 + 1, 169, 17, 16);
                // Each of the five slots always gets its frame. The crop icon is drawn only when
                // the stored plant index is 0 or more.
                if(GameForm.BillPlantKakoIndex[GameForm.BillIndex][i] >= 0) {
                  plantIndex = GameForm.BillPlantKakoIndex[GameForm.BillIndex][i];
                  // Icons are 16-pixel cells, 15 per row, starting at y 37 of imgBill[13].
                  // PlantGraph 17 takes the cell at (32, 53).
                  g.DrawImage(
                    GameForm.imgBill[13],
                    105 + 22 * i + 1, 169,
                    16 * (GameForm.PlantGraph[plantIndex] % 15), 37
                      + 16 * (GameForm.PlantGraph[plantIndex] / 15),
                    16, 16);
                }
              }
            }
          }else if(GameForm.FormY == 1) {
            if(GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.BillIndex]] == 10) {
              g.SetColor(60, 100, 200);
              g.DrawString("収穫できる植物と金額", 120, 70, 2);
              for(i = 0; i < GameForm.PlantMax; i ++) {
                // Only plants whose PlantEnabled is 2 or more are drawn, in a grid of five rows
                // per column with columns 96 pixels apart. Plant 7 sits at column 1, row 2, so x
                // 128 and y 132. A disabled plant leaves its cell empty rather than closing the
                // gap.
                if(GameForm.PlantEnabled[i] >= 2) {
                  g.DrawImage(GameForm.imgBill[13],
                    32 + 96 * (i / 5), 94 + 19 * (i % 5),
                    16 * (GameForm.PlantGraph[i] % 15), 37
                      + 16 * (GameForm.PlantGraph[i] / 15),
                    16, 16);
                  GameForm.DrawMoneyImage(g, 32 + 96 * (i / 5) + 74, 94 + 19 * (i % 5) + 4, GameForm.PlantNedan[i], 1, 1);
                }
              }
              g.DrawString("今期の収穫高", 28, 198);
              g.SetColor(30, 30, 30);
              g.DrawString(LT("<0>回", GameForm.BillPlantTime[GameForm.BillIndex]), 118, 198);
              g.DrawString(YEN(GameForm.BillPlantNedan[GameForm.BillIndex]),
                212, 198, 4);
            }else if(GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]] == 7) {
              g.SetColor(60, 100, 200);
              g.DrawString("最近の収穫", 32, 70);
              // Every harvest row of this kind of building uses the one icon from KentikuShort;
              // only the amounts differ.
              j = GameForm.KentikuShort[GameForm.BillKentiku[GameForm.BillIndex]][0];
              for(i = 0; i < 5; i ++) {
                if(GameForm.BillPlantKakoIndex[GameForm.BillIndex][i] >= 0) {
                  g.DrawImage(
                    GameForm.imgBill[13],
                    32, 94 + 19 * i + 1 - 2 + 1,
                    16 * (j % 15), 37
                      + 16 * (j / 15),
                    16, 16);
                  GameForm.DrawMoneyImage(g, 116, 94 + 19 * i + 1 + 4,
                    GameForm.BillPlantKakoNedan[GameForm.BillIndex][i], 1, 1);
                }
              }
              g.DrawString("今期の収穫高", 28, 198);
              g.SetColor(30, 30, 30);
              g.DrawString(LT("<0>回", GameForm.BillPlantTime[GameForm.BillIndex]), 118, 198);
              g.DrawString(YEN(GameForm.BillPlantNedan[GameForm.BillIndex]),
                212, 198, 4);
              g.SetColor(60, 100, 200);
              g.DrawString(LT("<0>で", LT(
                GameForm.KentikuName[GameForm.BillKentiku[GameForm.BillIndex]])), 170, 102, 2);
              g.DrawString("収穫された", 170, 121, 2);
              g.DrawString("歴代最高額", 170, 140, 2);
              // zm and zd are reused here as a fixed drawing position, not as loop values.
              zm = 126; zd = 155;
              GameForm.DrawHuman(g, zm, zd, 0, GameForm.SeifukuKigae[0][0], 15);
              g.DrawImage(
                GameForm.imgBill[13],
                zm + 9, zd + 6,
                16 * (j % 15), 37
                  + 16 * (j / 15),
                16, 16);
              GameForm.DrawMoneyImage(g, 208, 167, GameForm.BillPlantMost[GameForm.BillIndex], 1, 1);
            }
          }
        } else {
          GameForm.DrawBox(g, 17, 85, 219, 195);
          // The first option value is 3 + (SenmonListMax - 1) / 6, matching FormY pages 0 and 1
          // plus one six-row spot page per six spots. 1 to 6 spots give 3 and 7 give 4. With 0
          // spots it is still 3, because -1 / 6 truncates to 0.
          surface.GameView.AddTouch(g, 12, 219, 86, 3, 108, 0x40000, 
            kairo.unity.surface.TouchOption.Create(new int[] { 3 + (GameForm.SenmonListMax - 1) / 6, 1, 0x20000 }));
          if(GameForm.FormY == 0) {
            g.SetColor(60, 100, 200);
            g.DrawString(LF("11,,+1"), LT("<0> Lv.<1>",
              GameForm.BillName2(GameForm.BillIndex) + "\t"
                + GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]]), 24, 70);
            string rt = LT("<0>人/年", GameForm.BillRaikyaku[GameForm.BillIndex]);
            if(188 - (fo.StringWidth(GameForm.BillName2(GameForm.BillIndex) + rt) + 6) >= 30) {
              g.SetColor(60, 100, 200);
              g.DrawString(LF("11,,+1"), "利用", 212 - fo.StringWidth(rt) - 6, 70, 4);
            }
            g.SetColor(30, 30, 30);
            g.DrawString(LF("11,+6,+1"), rt, 212, 70, 4);
            g.SetClip(25, 95, 79, 62);
            int fx = 0;
            if(GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]] == 1) {
              fx = 15;
            }
            else if(GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]] == 2) {
              fx = -15;
            }
            GameForm.DrawBillSample(g, 34 + fx, 127, GameForm.BillKentiku[GameForm.BillIndex]);
            g.ClearClip();
            g.SetColor(60, 100, 200);
            g.DrawString("青春ﾎﾟｲﾝﾄ", 116, 93);
            GameForm.DrawYen(g, 192 + (Jp() ? 0 : 12), 95, GameForm.CallBillSeisyun(GameForm.BillIndex), 0, -1, 1);
            g.SetColor(0xf8, 0xcc, 0xb7);
            g.FillRect(108, 159, 1, 30);
            for(i = 0; i < 4; i ++) {
              g.SetColor(60, 100, 200);
              g.DrawString(GameForm.SeikakuName[i] + string.Empty, 136, 122 + 16 * i - 12);
              g.DrawImage(GameForm.imgDataIcon,
                116, 122 + 16 * i - 14,
                0 + 16 * i, 0, 16, 16);
              // A positive power draws that many of one marker and a negative power that many of
              // the other, 9 pixels apart; 0 draws none.
              int power = GameForm.CallSeikakuPower(
                GameForm.SubKentikuSeikaku(0, GameForm.BillIndex, i));
              if(power >= 0) {
                for(j = 0; j < power; j ++) {
                  g.DrawImage(GameForm.imgMain,
                    165 + 9 * j, 107 + i * 16 + 6,
                    223, 66, 8, 9);
                }
              }
              else {
                for(j = 0; j < -power; j ++) {
                  g.DrawImage(GameForm.imgMain,
                    165 + 9 * j, 107 + i * 16 + 6,
                    223, 76, 8, 9);
                }
              }
            }
            GameForm.DrawHuman(g, 25, 159, 0, GameForm.SeifukuKigae[0][0], 3);
            if(noRoad == 0) {
              g.SetColor(30, 30, 30);
              g.DrawString(GameForm.KentikuMemo[GameForm.BillKentiku[GameForm.BillIndex]], 120, 198, 2);

            }
            // From level 5 up, the remaining count is not shown. Below that,
            // KentikuLvUpRaikyaku[type][Level - 1] is the next threshold, and the remaining count
            // is that threshold minus KentikuRaikyaku. At level 2 with threshold 300 and 180
            // visitors, 120 is shown. Both messages need a first threshold above 0, and this
            // branch needs Level to be at least 1.
            if(GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]] >= 5) {
              g.SetColor(60, 100, 200);
              g.DrawString(string.Empty,
                28, 107 + 16 * i
                  - 12, 4);
              g.SetColor(60, 100, 200);
              if(GameForm.KentikuLvUpRaikyaku[GameForm.BillKentiku[GameForm.BillIndex]][0] > 0) {
                g.DrawString("最高Lv", 44, 162);
                g.DrawString("です", 44, 176);
              }
            } else if(GameForm.KentikuLvUpRaikyaku[GameForm.BillKentiku[GameForm.BillIndex]][0] > 0) {
              g.SetColor(60, 100, 200);
              g.DrawString("次Lvまで", 44, 162);
              g.DrawString("あと", 44, 176);
              g.SetColor(30, 30, 30);
              rt = LT("<0>人", GameForm.KentikuLvUpRaikyaku[
                    GameForm.BillKentiku[GameForm.BillIndex]
                  ][
                    GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]] - 1
                  ] - GameForm.KentikuRaikyaku[
                    GameForm.BillKentiku[GameForm.BillIndex]
                  ]);
              g.DrawString(rt, 102, 176, 4);
            }
            g.SetColor(159, 189, 255);
          } else if(GameForm.FormY == 1) {
            g.SetColor(60, 100, 200);
            g.DrawString(LF("11,,+1"), LT("<0> Lv.<1>",
              GameForm.BillName2(GameForm.BillIndex) + "\t"
                + GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]]), 24, 70);
            string rt = LT("<0>人/年", GameForm.BillRaikyaku[GameForm.BillIndex]);
            if(188 - (fo.StringWidth(GameForm.BillName2(GameForm.BillIndex) + rt) + 6) >= 30) {
              g.SetColor(60, 100, 200);
              g.DrawString(LF("11,,+1"), "利用", 212 - fo.StringWidth(rt) - 6, 70, 4);
            }
            g.SetColor(30, 30, 30);
            g.DrawString(LF("11,+6,+1"), rt, 212, 70, 4);
            g.SetClip(25, 95, 79, 62);
            int fx = 0;
            if(GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]] == 1) {
              fx = 15;
            }
            else if(GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.BillIndex]] == 2) {
              fx = -15;
            }
            GameForm.DrawBillSample(g, 34 + fx, 127, GameForm.BillKentiku[GameForm.BillIndex]);
            g.ClearClip();
            g.SetColor(60, 100, 200);
            g.DrawString("先生が入ると", 126, 93);
            g.DrawString("維持費", 122, 160);
            g.SetColor(30, 30, 30);
            g.DrawString(
              LT("<0>/月", YEN(GameForm.KentikuIzihi[GameForm.BillKentiku[GameForm.BillIndex]])),
              200, 176, 4);
            g.SetColor(0xf8, 0xcc, 0xb7);
            g.FillRect(108, 159, 1, 30);
            for(i = 0; i < 3; i ++) {
              g.SetColor(60, 100, 200);
              g.DrawString(GameForm.KenkyuString[i] + string.Empty, 142, 122 + 16 * i - 12);
              g.DrawImage(GameForm.imgDataIcon,
                122, 122 + i * 16 - 14,
                0 + 16 * i, 16, 16, 16);
              if(GameForm.SubKentikuKenkyu(0, GameForm.BillIndex, i) != 0) {
                // A value of 10 or more and a smaller nonzero value use different DrawYen
                // arguments; 0 draws nothing.
                if(GameForm.SubKentikuKenkyu(0, GameForm.BillIndex, i) >= 10) {
                  GameForm.DrawYen(g, 200, 107 + i * 16 + 6,
                    GameForm.SubKentikuKenkyu(0, GameForm.BillIndex, i), 0, 1);
                }
                else {
                  GameForm.DrawYen(g, 200, 107 + i * 16 + 6,
                    GameForm.SubKentikuKenkyu(0, GameForm.BillIndex, i), 2, 1);
                }
              }
            }
            GameForm.DrawHuman(g, 25, 159, 0, GameForm.SeifukuKigae[0][0], 3);
            if(noRoad == 0) {
              g.SetColor(60, 100, 200);
            }
            if(GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]] >= 5) {
              g.SetColor(60, 100, 200);
              if(GameForm.KentikuLvUpRaikyaku[GameForm.BillKentiku[GameForm.BillIndex]][0] > 0) {
                g.DrawString("最高Lv", 44, 162);
                g.DrawString("です", 44, 176);
              }
            } else if(GameForm.KentikuLvUpRaikyaku[GameForm.BillKentiku[GameForm.BillIndex]][0] > 0) {
              g.SetColor(60, 100, 200);
              g.DrawString("次Lvまで", 44, 162);
              g.DrawString("あと", 44, 176);
              g.SetColor(30, 30, 30);
              g.DrawString(LT("<0>人", GameForm.KentikuLvUpRaikyaku[
                    GameForm.BillKentiku[GameForm.BillIndex]
                  ][
                    GameForm.KentikuLevel[GameForm.BillKentiku[GameForm.BillIndex]] - 1
                  ] - GameForm.KentikuRaikyaku[
                    GameForm.BillKentiku[GameForm.BillIndex]
                  ]), 102, 176, 4);
            }
          } else {
            g.SetColor(60, 100, 200);
            g.DrawString("ｽﾎﾟｯﾄ名", 28, 70);
            g.DrawString("ﾊﾟﾜｰｱｯﾌﾟ", 102, 70);
            g.SetColor(30, 30, 30);
            for(i = 0; i < 6; i ++) {
              // Page FormY shows spots (FormY - 2) × 6 through that plus 5, so FormY 3 shows list
              // entries 6 to 11. Rows past SenmonListMax stay blank.
              if((GameForm.FormY - 2) * 6 + i < GameForm.SenmonListMax) {
                g.DrawString(
                  GameForm.SenmonName[GameForm.SenmonList[(GameForm.FormY - 2) * 6 + i]]
                  + string.Empty, 28, 106 + 16 * i - 12);
                j = GameForm.SenmonList[(GameForm.FormY - 2) * 6 + i];
                // k is the x offset for the next icon in the row: it grows by 30 after each
                // research icon and by 23 after each trait icon.
                k = 0;
                for(l = 0; l < 3; l ++) {
                  if(GameForm.SenmonUpKenkyu[j][l] != 0) {
                    g.DrawImage(GameForm.imgDataIcon,
                      102 + k, 106 + 16 * i - 15,
                      16 * l, 16, 16, 16);
                    GameForm.DrawYen(g, 129 + k, 106 + 16 * i + 6 - 15,
                      GameForm.SenmonUpKenkyu[j][l],
                      2, 1);
                    k += 30;
                  }
                }
                for(l = 0; l < 4; l ++) {
                  zd = GameForm.CallSeikakuPower(GameForm.SenmonUpSeikaku[j][l]);
                  if(zd != 0) {
                    g.DrawImage(GameForm.imgDataIcon,
                      102 + k, 106 + 16 * i - 15,
                      16 * l, 0, 16, 16);
                    if(zd >= 0) {
                      // Markers stack upward 7 pixels apart. Trait 0 uses a marker 9 pixels tall;
                      // the others use 8.
                      for(zm = 0; zm < zd; zm ++) {
                        if(l > 0) {
                          g.DrawImage(GameForm.imgMain,
                            102 + k + 10, 106 + 16 * i + 8 - zm * 7 - 15,
                            223, 66, 8, 8);
                        }
                        else {
                          g.DrawImage(GameForm.imgMain,
                            102 + k + 10, 106 + 16 * i + 8 - zm * 7 - 15,
                            223, 66, 8, 9);
                        }
                      }
                    }
                    else {
                      for(zm = 0; zm < -zd; zm ++) {
                        if(l > 0) {
                          g.DrawImage(GameForm.imgMain,
                            102 + k + 10, 106 + 16 * i + 8 - zm * 7 - 15,
                            223, 76, 8, 8);
                        }
                        else {
                          g.DrawImage(GameForm.imgMain,
                            102 + k + 10, 106 + 16 * i + 8 - zm * 7 - 15,
                            223, 76, 8, 9);
                        }
                      }
                    }
                    k += 23;
                  }
                }
              }
            }
            // The footer gives the spot count, or a notice at the top of the box when there are
            // none.
            if(GameForm.SenmonListMax > 0) {
              g.DrawString(LT("上の <0>個のｽﾎﾟｯﾄに指定されてます", GameForm.SenmonListMax), 120, 198, 2);
            }
            if(GameForm.SenmonListMax == 0) {
              g.SetColor(70, 50, 90);
              g.DrawString("人気ｽﾎﾟｯﾄの指定はありません", 120, 94, 2);
            }
          }
        }
      }

      if(GameForm.ModeForm == 12) {
        // vv marks the student list (FormPageNow 0), the only page given the previous and next
        // buttons.
        int vv = 0;
        if(GameForm.FormPageNow == 0) {
          vv = 1;
          // FormX 0 to 2 chooses one of three column sets, so the title shows FormX + 1 of 3.
          GameForm.DrawWindow(g, 220, 170, 11,
            LT("生徒一覧") + " " + (GameForm.FormX + 1) + @"/3");
        }else if(GameForm.FormPageNow == 3) {
          GameForm.DrawWindow(g, 220, 170, 11, "校内の施設一覧");
        }else if(GameForm.FormPageNow == 4) {
          GameForm.DrawWindow(g, 220, 170, 11, LT("<0>一覧", LT(GameForm.KentikuName[GameForm.KentikuIndex])) );
        }else if(GameForm.FormPageNow == 5) {
          GameForm.DrawWindow(g, 220, 170, 11, "教員一覧");
        }else if(GameForm.FormPageNow == 6) {
          GameForm.DrawWindow(g, 220, 170, 11, "青春ﾎﾟｲﾝﾄ  ﾄｯﾌﾟ10");
        }
        // Shown only while ModeSortOn is 0. KeyAnimeT / 4 % 3 nudges the two buttons 0 to 2 pixels
        // outward.
        if(vv == 1 && GameForm.ModeSortOn == 0) { // 前後ページボタン
          surface.GameView.AddTouch(g, 1,
            30 - GameForm.KeyAnimeT / 4 % 3,
            53, apdat_.resCom_.seb[0], 3, 16);
          surface.GameView.AddTouch(g, 1,
            206 + GameForm.KeyAnimeT / 4 % 3,
            53, apdat_.resCom_.seb[0], 1, 18);
        }
        int vn = 0;
        GameForm.DrawBox(g, 17, 85, 219, 195);
        // The highlight bar follows StatusY, the row within the visible six, and is hidden while
        // sorting.
        if(GameForm.ModeSortOn == 0) {
          g.SetColor(159, 189, 255);
          g.FillRect(24, 106 + 16 * GameForm.StatusY - 13, 189, 14);
        }
        if(GameForm.FormPageNow == 0) {
          if(GameForm.FormX == 0) {
            g.SetColor(60, 100, 200);
            g.DrawString("学年 ", 146, 70, 4);
            g.DrawString("学力 ", 179, 70, 4);
            g.DrawString(LF(",+6"), "友達 ", 212, 70, 4);
          }else if(GameForm.FormX == 1) {
            string[] paraNames = new String[] { "頭脳", "運動", "人気", "態度" };
            g.SetColor(60, 100, 200);
            for(i = 0; i < 3; i ++) {
              g.DrawString(LT(paraNames[i]), 54 + 42 * i + 15, 70, 2);
            }
            // The loop leaves i at 3, so the fourth name is drawn at its own position, 201.
            g.DrawString(LT(paraNames[i]), 201, 70, 2);
          }else if(GameForm.FormX == 2) {
            g.SetColor(60, 100, 200);
            g.DrawString("希望進路", 48, 70);
            g.DrawString("予想合格率", 114, 70);
            g.DrawString("卒業", 212, 70, 4);
          }
          g.SetColor(60, 100, 200);
          g.DrawString("全校生徒", 184, 198, 4);
          g.SetColor(30, 30, 30);
          string er = LT("<0>人", GameForm.SchoolHumanMax[0]);
          g.DrawString(er, 212, 198, 4);
          // The footer describes the selected student, List[FormY + StatusY], only when that
          // position is inside the list.
          if(GameForm.FormY + GameForm.StatusY < GameForm.ListMax) {
            g.SetColor(30, 30, 30);
            g.DrawString("所属", 28, 198);
            // The class is shown in red when its number is a multiple of 10, when HumanHome is -1,
            // or when the status is negative.
            if((GameForm.HumanClass[GameForm.List[GameForm.FormY + GameForm.StatusY]] % 10 == 0) || GameForm.HumanHome[GameForm.List[GameForm.FormY + GameForm.StatusY]] == -1 || GameForm.HumanStatus[GameForm.List[GameForm.FormY + GameForm.StatusY]] < 0) {
              g.SetColor(255, 30, 30);
            }
            else {
              g.SetColor(30, 30, 30);
            }
            g.DrawString(GameForm.JClass(GameForm.HumanClass[GameForm.List[GameForm.FormY + GameForm.StatusY]]), 58, 198);
          }
        }else if(GameForm.FormPageNow == 1) {
          if(GameForm.FormX == 0) {
            g.SetColor(60, 100, 200);
            g.DrawString("合計", 28, 198);
            g.DrawString("名前", 52, 70);
            g.SetColor(30, 30, 30);
            g.DrawString(LT("<0>種類", GameForm.ListMax), 94, 198, 4);
          }
        } else if(GameForm.FormPageNow == 2) {
          if(GameForm.FormX == 0) {
            g.SetColor(60, 100, 200);
            g.DrawString("名前", 52, 70);
            g.DrawString("合計", 28, 198);
            g.SetColor(30, 30, 30);
            g.DrawString(LT("<0>種類", GameForm.ListMax), 94, 198, 4);
          }
        } else if(GameForm.FormPageNow == 3) {
          if(GameForm.FormX == 0) {
            g.SetColor(60, 100, 200);
            g.DrawString(LF("11,,+1"), "名前", 28, 70);
            g.DrawString(LF("11,,+1"), "校内 ", 134, 70, 4);
            g.DrawString(LF("11,+6,+1"), "維持費合計", 212, 70, 4);
            g.DrawString("合計", 28, 198);
            v = 0;
            // On this page List holds facility type ids. The total adds each listed type's
            // KentikuIzihi once, while each row below multiplies it by KaishaPListMax for the
            // type's point id.
            for(i = 0; i < GameForm.ListMax; i ++) {
              v += GameForm.KentikuIzihi[GameForm.List[i]];
            }
            g.SetColor(30, 30, 30);
            g.DrawString(YEN(v), 212, 198, 4);
            g.DrawString(LT("<0>種類", GameForm.ListMax), 58, 198);
          }
        } else if(GameForm.FormPageNow == 4) {
          if(GameForm.FormX == 0) {
            vn = 1;
            // vn turns off the two usage columns for types with KentikuPoint 11 or KentikuMode 1,
            // 5 or 6. KentikuMode 1 gets a member-count heading instead.
            if(GameForm.KentikuPoint[GameForm.KentikuIndex] == 11 ||
              GameForm.KentikuMode[GameForm.KentikuIndex] == 1 ||
              GameForm.KentikuMode[GameForm.KentikuIndex] == 5 ||
              GameForm.KentikuMode[GameForm.KentikuIndex] == 6) {
              vn = 0;
            }
            g.SetColor(60, 100, 200);
            g.DrawString("名前", 28, 70);
            if(vn == 1) {
              g.DrawString("青春", 158, 70, 4);
              g.DrawString("年間利用", 212, 70, 4);
            }
            if(GameForm.KentikuMode[GameForm.KentikuIndex] == 1) {
              g.DrawString("所属人数", 212, 70, 4);
            }
            g.DrawString("決定キーで施設に移動します", 120, 198, 2);
          }
        }else if(GameForm.FormPageNow == 5) {
          if(GameForm.FormY + GameForm.StatusY < GameForm.ListMax) {
            g.SetColor(60, 100, 200);
            g.DrawString("決定キーで詳細が見られます", 120, 198, 2);
          }
          g.SetColor(60, 100, 200);
          g.DrawString("名前", 48, 70);
          g.DrawString("給料", 200, 70, 4);
        } else if(GameForm.FormPageNow == 6) {
          g.SetColor(60, 100, 200);
          g.DrawString("名前", 28, 70);
          g.DrawString("青春", 158, 70, 4);
          g.DrawString("年間利用", 212, 70, 4);
          g.DrawString("決定キーで施設に移動します", 120, 198, 2);
        }
        // Synced again here because the touch rows below are numbered from scrollValue_, which
        // must equal FormY first.
        if(GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_) {
          scrollValue_ = GameForm.FormY;
          select_ = GameForm.StatusY + scrollValue_;
        }
        for(i = 0; i < 6; i ++) {
          if(GameForm.FormY + i < GameForm.ListMax) {
            // + binds tighter than |, so the tag is 0x20000 | (scrollValue_ + i), the row's
            // absolute list position. Only rows inside ListMax get a touch area.
            surface.GameView.AddTouch(g, 11, 24, 106 + 16 * i - 13 - 1
              , 189, 16, 0x20000 | scrollValue_ + i,
              kairo.unity.surface.TouchOption.Create().Margin(20, 20, 0, 0));
            if(GameForm.FormPageNow == 0) {
              g.SetClip(27,
                94 + 16 * i - 13 + 12 - 4,
                16, 18);
              GameForm.DrawHuman(g, 27, 89 + 16 * i,
                GameForm.HumanFace[GameForm.List[GameForm.FormY + i]],
                GameForm.HumanBody(GameForm.List[GameForm.FormY + i]),
                3, GameForm.HumanFireNow[GameForm.List[GameForm.FormY + i]]);
              g.ClearClip();
              if(GameForm.FormX == 0) {
                if(GameForm.HumanStatus[GameForm.List[GameForm.FormY + i]] < 0) {
                  g.SetColor(255, 30, 30);
                }
                else {
                  g.SetColor(30, 30, 30);
                }
                g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.List[GameForm.FormY + i]]],
                  48, 106 + 16 * i - 12);
                // Class badge: the sprite row is HumanClass / 10, with 11 pixels per row.
                g.DrawImage(GameForm.imgMain,
                  124, 106 + 16 * i - 12 + 1,
                  43, 157 + 11 * (GameForm.HumanClass[GameForm.List[GameForm.FormY + i]]
                      / 10), Jp() ? 18 : 21, 11);
                j = GameForm.CallKamokuNow(GameForm.HumanZyumin[GameForm.List[GameForm.FormY + i]], -1);
                // A value of 300 or more gets a different last DrawYen argument from lower values.
                if(j >= 300) {
                  GameForm.DrawYen(g, 178, 106 + 16 * i - 10, j, 0, 1, 0);
                }
                else {
                  GameForm.DrawYen(g, 178, 106 + 16 * i - 10, j, 0, 1, 1);
                }
                string er = LT("<0>人", GameForm.HumanFriendMax[GameForm.List[GameForm.FormY + i]]);
                g.DrawString(er, 212, 106 + 16 * i - 12, 4);
              }
              else if(GameForm.FormX == 1) {
                for(l = 0; l < 3; l ++) {
                  GameForm.DrawYen(g,
                    76 + 42 * l + 2, 106 + 16 * i - 10,
                    GameForm.ZyuminParaNow2(GameForm.HumanZyumin[GameForm.List[GameForm.FormY + i]], l),
                    0, 1, 1);
                }
                g.SetColor(30, 30, 30);

                g.DrawString(LF("11,,+1"),
                  GameForm.ZyuminTaido(GameForm.HumanZyumin[GameForm.List[GameForm.FormY + i]]),
                  212, 106 + 16 * i - 12, 4);
              }
              else if(GameForm.FormX == 2) {
                g.SetColor(30, 30, 30);
                g.DrawString(
                  GameForm.DreamName[GameForm.HumanDream[GameForm.List[GameForm.FormY + i]]]
                  + string.Empty, 48, 106 + 16 * i - 12);
                // A confirmed dream shows its mark and skips both the rate and the OB count. A
                // dream with DreamPoint 0 shows dashes instead of the rate.
                if(GameForm.HumanGokakuDream[GameForm.List[GameForm.FormY + i]] != 0) {
                  g.SetColor(30, 30, 255);
                  g.DrawString("確定済", 144, 106 + 16 * i - 12,2);
                }
                else {
                  if(GameForm.DreamPoint[GameForm.HumanDream[GameForm.List[GameForm.FormY + i]]] == 0) {
                    g.DrawString("-- ", 162, 106 + 16 * i - 12,
                      4);
                  }
                  else {
                    j = GameForm.CallHumanDreamPer(GameForm.List[GameForm.FormY + i],
                      GameForm.HumanDream[GameForm.List[GameForm.FormY + i]], 0);
                    // A 33-pixel bar with an end cap, filled j × 33 / 100 pixels; 60% fills 19.
                    g.DrawImage(GameForm.imgMain,
                      114, 106 + 16 * i - 8,
                      0, 115, 33, 5);
                    g.DrawImage(GameForm.imgMain,
                      147, 106 + 16 * i - 8,
                      0, 115, 1, 5);
                    g.DrawImage(GameForm.imgMain,
                      114, 106 + 16 * i - 8,
                      0, 120, j * 33 / 100, 5);
                    // Rates of 80 and up, rates below 30 (passed negated) and rates in between are
                    // drawn with three different last arguments.
                    if(j >= 80) {
                      GameForm.DrawYen(g, 174, 106 + 16 * i - 3 - 8,
                        j, 0, 1, 0);
                    }
                    else if(j < 30) {
                      GameForm.DrawYen(g, 174, 106 + 16 * i - 3 - 8,
                        -j, 0, 1, 3);
                    }
                    else {
                      GameForm.DrawYen(g, 174, 106 + 16 * i - 3 - 8,
                        j, 0, 1, 1);
                    }
                  }
                  string er = LT("<0>人", GameForm.DreamOB[GameForm.HumanDream[GameForm.List[GameForm.FormY + i]]]);
                  g.DrawString(er, 212, 106 + 16 * i - 12,
                    4);
                }
              }
            }
            else if(GameForm.FormPageNow == 1) {
            }
            else if(GameForm.FormPageNow == 2) {
            }
            else if(GameForm.FormPageNow == 3) {
              g.SetColor(30, 30, 30);
              g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormY + i]],
                28, 106 + 16 * i - 12);
              k = 0;
              // Row upkeep adds KentikuIzihi once per count in KaishaPListMax for the type's point
              // id. A count of 3 at 2000 gives 6000, and a count of 0 gives 0.
              for(l = 0; l < GameForm.KaishaPListMax[GameForm.KentikuPoint[
                GameForm.List[GameForm.FormY + i]]]; l ++) {
                k += GameForm.KentikuIzihi[GameForm.List[GameForm.FormY + i]];
              }
              g.DrawString(YEN(k), 212, 106 + 16 * i - 12, 4);
              g.DrawString(LT("<0>個", GameForm.KentikuPointMax[GameForm.KentikuPoint[
                GameForm.List[GameForm.FormY + i]]]),
                134, 106 + 16 * i - 12, 4);
            } else if(GameForm.FormPageNow == 4) {
              g.SetColor(30, 30, 30);
              g.DrawString(GameForm.BillName2(GameForm.List[GameForm.FormY + i]),
                28, 106 + 16 * i - 12);
              if(vn == 1) {
                string er = LT("<0>人", GameForm.BillRaikyaku[GameForm.List[GameForm.FormY + i]]);
                g.DrawString(er, 208, 106 + 16 * i - 12, 4);
                GameForm.DrawYen(g, 156,
                  106 + 16 * i - 10,
                  GameForm.CallBillSeisyun(GameForm.List[GameForm.FormY + i]),
                  0, 1, 1);
              }
              // Counts the occupied member slots (those holding 0 or more) among the first
              // BillInMax. The mode here comes from the listed building's BillKentiku, while vn
              // came from KentikuIndex.
              if(GameForm.KentikuMode[GameForm.BillKentiku[GameForm.List[GameForm.FormY + i]]] == 1) {
                j = 0;
                for(l = 0; l < GameForm.BillInMax[GameForm.List[GameForm.FormY + i]]; l ++) {
                  if(GameForm.BillHuman[GameForm.List[GameForm.FormY + i]][l] >= 0) {
                    j ++;
                  }
                }
                string er = LT("<0>人", j);
                g.DrawString(er, 208, 106 + 16 * i - 12, 4);
              }
            }
            else if(GameForm.FormPageNow == 5) {
              g.SetClip(27,
                94 + 16 * i - 13 + 12 - 2,
                16, 16);
              GameForm.DrawHuman(g, 27, 94 + 16 * i - 13 + 12 - 2,
                GameForm.HumanFace[GameForm.List[GameForm.FormY + i]],
                GameForm.HumanBody(GameForm.List[GameForm.FormY + i]),
                3);
              g.ClearClip();
              g.DrawImage(GameForm.imgMain,
                120 + (Jp() ? 0 : -1), 94 + 16 * i - 10 + 12,
                73,
                84,
                Jp() ? 12 : 13, 10);
              // Shows the teacher's first ZyuminSeikakuLevel entry beside the badge.
              GameForm.DrawYen(g, 134,
                94 + 16 * i - 10 + 12,
                GameForm.ZyuminSeikakuLevel[GameForm.HumanZyumin[GameForm.List[GameForm.FormY + i]]][0],
                0, 0, 0);
              g.SetColor(30, 30, 30);
              g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.List[GameForm.FormY + i]]],
                47, 106 + 16 * i - 12);
              g.DrawString(YEN(GameForm.ZyuminKyuyo[
                GameForm.HumanZyumin[GameForm.List[GameForm.FormY + i]]]), 212,
                106 + 16 * i - 12, 4);
            }
            else if(GameForm.FormPageNow == 6) {
              g.SetColor(30, 30, 30);
              g.DrawString(GameForm.BillName2(GameForm.List[GameForm.FormY + i]),
                28, 106 + 16 * i - 12);
              string er = LT("<0>人", GameForm.BillRaikyaku[GameForm.List[GameForm.FormY + i]]);
              g.DrawString(er, 208, 106 + 16 * i - 12, 4);
              GameForm.DrawYen(g, 156,
                106 + 16 * i - 10,
                GameForm.CallBillSeisyun(GameForm.List[GameForm.FormY + i]),
                0, 1, 1);
            }
          }
        }
        // Registered after the rows with ListMax and six visible rows, so the scroll control
        // covers the whole list.
        surface.GameView.AddTouch(g, 12, 219, 86, 3, 107, 0x40000, kairo.unity.surface.TouchOption.Create(new int[] { GameForm.ListMax, 6, 0x20000 }));
      }
    }
  }
}
