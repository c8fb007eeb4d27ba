/*
 * Draws one of eight sub-screens of the form, chosen by GameForm.ModeForm (38, 39, 40, 41, 42, 44,
 * 45 or 46); each is a separate if block on a distinct constant and none of them changes ModeForm,
 * so one call draws at most one screen. Almost every value comes from static GameForm state: list
 * contents, cursor position (StatusX, StatusY, FormY, FormX), animation counters (FormTime,
 * KeyAnimeT) and the per-item tables the screens index into. Touch areas are registered through
 * GameView.AddTouch in the same pass as the drawing, so hit regions follow the layout of the frame
 * just drawn. The list screens share the scrollValue_ and select_ fields, which cache the scroll
 * offset and the absolute selected index. A few blocks also write shared state: mode 38 advances
 * FormTime, mode 44 sets GameForm.BillIndex and GameForm.HumanIndex, and mode 46 raises
 * GameForm.FormUnload.
 */
using System;
using kairo.unity.ui;
using kairo.unity.surface;
using kairo.unity.util;
using GameView = surface.GameView;

namespace form
{
	public partial class SubForm : MyFormBase
	{
        // -----------------------------------------------------------------------------
        private void DrawResultsAndRecords(Graphics g)
        {
            // Scratch locals shared by all the mode blocks; xx_, by and b in particular mean
            // different things in different modes, and each block assigns the ones it uses before
            // reading them, so nothing carries over from one block to another.
            int xx;
            int xx_;
            int facility;
            int successPer;
            int level;
            int x;
            int w;
            int b;
            int by;
            int yy_;
            int total;
            int i_;
            int j_;
            int j;
            int k;
            // The font active on entry is kept for two uses: measuring string widths to place
            // icons and suffixes beside centred text (modes 40 and 42), and restoring it after
            // mode 44 swaps in a temporary smaller font.
            Font draw_font_ = g.GetFont();

            // モード38 … 授業時のイベントの結果表示
            if (GameForm.ModeForm == 38)
            {
                // Title fallback order: a non-negative ZyugyoIndex wins, otherwise a non-negative
                // GyouziIndex, otherwise a fixed generic title; the template's <0> is filled with
                // the LT-translated name from the matching name table.
                if (GameForm.ZyugyoIndex >= 0)
                {
                    GameForm.DrawWindow(g, 220, 170, 11, LT("<0>の結果", LT(GameForm.ZyugyoName[GameForm.ZyugyoIndex])));
                }
                else
                {
                    if (GameForm.GyouziIndex >= 0)
                    {
                        GameForm.DrawWindow(g, 220, 170, 11, LT("<0>の結果", LT(GameForm.GyouziName[GameForm.GyouziIndex])));
                    }
                    else
                    {
                        GameForm.DrawWindow(g, 220, 170, 11, "イベントの結果");
                    }
                }
                // The frame spans x 17 to 219 and y 85 to 195, which fits the five 16 px rows
                // starting at y 94 plus the note line at y 198 below it.
                GameForm.DrawBox(g, 17, 85, 219, 195);

                // Keeps the scroll cache in step with the cursor: StatusY is compared with the
                // cached relative row (select_ - scrollValue_) and FormY with the cached offset,
                // and on any mismatch both are rebuilt. For example FormY 3 and StatusY 1 give
                // scrollValue_ 3 and select_ 4, the absolute list index.
                if (GameForm.StatusY != select_ - scrollValue_ ||
                    GameForm.FormY != scrollValue_)
                {
                    scrollValue_ = GameForm.FormY;
                    select_ = GameForm.StatusY + scrollValue_;
                }

                // This registers the scroll bar touch area for the whole human list, with 5 rows
                // visible per page.
                GameView.AddTouch(g, 12, 219, 86, 3, 107, 1024 * 256, TouchOption.Create(new int[]{GameForm.TParaHumanListMax, 5}));

                for (i_ = 0; i_ < 4; i_++)
                {
                    // These are the four parameter column icons. Each is cut from the icon sheet
                    // at 16 * i_ and placed 26 px apart, matching the DrawYen columns
                    // below.
                    g.DrawImage(GameForm.imgDataIcon, 134 + 26 * i_ - 16, 68,
                        16 * i_, 0, 16, 16);
                }

                g.SetColor(60, 100, 200);

                // Within this method only mode 38 advances FormTime, once per draw; modes 42 and
                // 46 read it without changing it.
                GameForm.FormTime++;

                // Plain int flag, reset on every draw, so it reflects only the rows drawn in this
                // call.
                int anyChange = 0;

                // Draws five visible rows; row person_ shows list entry FormY + person_ of
                // TParaHumanList.
                for (int person_ = 0; person_ < 5; person_++)
                {
                    // This is the reveal height table. The clip grows one pixel per frame from 0
                    // to 9, then holds at 10.
                    int[] revealHeights = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

                    // FormTime is clamped to the last index so the lookup never leaves the table;
                    // FormTime 3 gives clipH 3, and FormTime 25 is clamped to 10 and gives clipH
                    // 10.
                    b = GameForm.FormTime;
                    if (b >= revealHeights.Length - 1)
                    {
                        b = revealHeights.Length - 1;
                    }
                    int clipH = revealHeights[b];

                    // Rows past TParaHumanListMax are skipped entirely, so a list shorter than the
                    // page leaves empty rows and never indexes past its end.
                    if (GameForm.FormY + person_ < GameForm.TParaHumanListMax)
                    {
                        // A 16 by 18 clip at x 27 crops the full figure to a thumbnail; the y
                        // expression reduces to 89 + 16 * person_, so row 0 starts at y 89 and row
                        // 4 at y 153.
                        g.SetClip(
                        27,
                        94 + 16 * person_ - 13 + 12 - 4,
                        16,
                        18
                        );
                        GameForm.DrawHuman(g,
                        27,
                        94 + 16 * person_ - 13 + 12 - 4,
                        GameForm.HumanFace[GameForm.TParaHumanList[GameForm.FormY + person_]],
                        GameForm.HumanBody(GameForm.TParaHumanList[GameForm.FormY + person_]),
                        3);
                        // The clip is cleared before the name is drawn so the text is not cropped
                        // to the thumbnail window.
                        g.ClearClip();
                        g.SetColor(30, 30, 30);
                        // The row's human is mapped through HumanZyumin to an index into
                        // ZyuminName; the y expression reduces to 94 + 16 * person_.
                        g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.TParaHumanList[GameForm.FormY + person_]]],
                         48, 106 + 16 * person_ - 12);

                        // The clip has height clipH and its bottom edge sits at the number's
                        // baseline. As clipH grows, the digits appear to rise into view. For
                        // example, at FormTime 4 only the top 4 px of the clip window are open.
                        g.SetClip(0, 106 + 16 * person_ - clipH, 240, clipH);
                        for (int para_ = 0; para_ < 4; para_++)
                        {
                            // Only non-zero HumanPlusPara entries are drawn, so an unchanged
                            // parameter leaves its column blank rather than showing a zero.
                            if (GameForm.HumanPlusPara[GameForm.TParaHumanList[GameForm.FormY + person_]][para_] != 0)
                            {
                                // anyChange records that at least one visible parameter changed. If it
                                // stays 0, the "nothing changed" note is shown instead.
                                anyChange = 1;

                                // 増加幅
                                GameForm.DrawYen(g,
                                134 + 26 * para_, 106 + 16 * person_ - clipH,
                                  GameForm.HumanPlusPara[GameForm.TParaHumanList[GameForm.FormY + person_]][para_],
                                2, 1);
                            }
                        }
                    }
                    
                }
                // Clears the clip left by the last drawn row; without this the note below would be
                // cut to that row's reveal strip.
                g.ClearClip();

                // 注釈
                g.SetColor(30, 30, 30);

                // This check only covers the rows drawn on this page, because anyChange is set inside
                // the visible loop.
                if (anyChange == 0)
                {
                    // The trailing 2 is passed throughout this method with x = 120, the panel's
                    // middle, and 4 with right-edge x values such as 206, 212 and 215.
                    g.DrawString("特に変化がありませんでした…", 120, 198, 2);
                }
            }

            // モード39 … 学科課題
            if (GameForm.ModeForm == 39)
            {
                // Page 0 only lists the installed entries with their level and cost; page 1 is the
                // screen for choosing a challenge and also draws the challenging human.
                if (GameForm.FormPageNow == 0)
                {
                    GameForm.DrawWindow(g, 220, 170, 11, "設置されている学科");
                }
                else
                {
                    GameForm.DrawWindow(g, 220, 170, 11, "どの課題に挑戦しますか");
                }
                // The frame ends at y 179 instead of 195, leaving two free lines at y 182 and 198
                // for the notes drawn at the end of this block.
                GameForm.DrawBox(g, 17, 85, 219, 179);


                g.SetColor(60, 100, 200);
                g.DrawString("学科", 28, 70);

                // Same scroll-cache resync as in mode 38.
                if (GameForm.StatusY != select_ - scrollValue_ ||
                    GameForm.FormY != scrollValue_)
                {
                    scrollValue_ = GameForm.FormY;
                    select_ = GameForm.StatusY + scrollValue_;
                }
                // スクロールバー
                if (GameForm.ListMax > 5)
                {
                    // Both branches register the same scroll-bar area and option values; the only
                    // difference is the extra Flag(4) when ListMax exceeds the five visible rows.
                    GameView.AddTouch(g, 12, 219, 86, 3, 91, 1024 * 256, TouchOption.Create(new int[]{GameForm.ListMax, 5, 512 * 256}).Flag(4));
                }
                else {
                    GameView.AddTouch(g, 12, 219, 86, 3, 91, 1024 * 256, TouchOption.Create(new int[]{GameForm.ListMax, 5, 512 * 256}));
                }

                if (GameForm.FormPageNow == 0)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString("現在のﾚﾍﾞﾙ", 88, 70);
                    g.DrawString("挑戦費", 206, 70, 4);

                    g.SetColor(30, 30, 30);

                    g.SetColor(60, 100, 200);
                }
                else {
                    // 課題へ挑戦
                    g.SetColor(60, 100, 200);
                    g.DrawString("現在のﾚﾍﾞﾙ", 88, 70);
                    g.DrawString("挑戦費", 206, 70, 4);

                    // On page 1 the human at GameForm.HumanIndex is drawn at the lower right,
                    // including the HumanFireNow state.
                    GameForm.DrawHuman(g,
                    196,
                    182,
                    GameForm.HumanFace[GameForm.HumanIndex],
                    GameForm.HumanBody(GameForm.HumanIndex),
                    6,
                    GameForm.HumanFireNow[GameForm.HumanIndex]);
                }

                // 課題リスト
                g.SetColor(159, 189, 255);
                // The highlight bar is filled before the rows so their text and icons are drawn on
                // top of it; its top is 93 + 16 * StatusY, the same band each row's touch area
                // covers.
                g.FillRect(24, 106 + 16 * GameForm.StatusY - 13, 189, 14);
                g.SetColor(60, 100, 200);
                // Five visible rows; row j_ shows list entry FormY + j_, and each lookup goes
                // through List before indexing the per-entry tables.
                for (j_ = 0; j_ < 5; j_++)
                {
                    if (GameForm.FormY + j_ < GameForm.ListMax)
                    {
                        // The touch code combines a row marker and the absolute index; + binds
                        // tighter than |, so this is 131072 | (scrollValue_ + j_). For example
                        // scrollValue_ 2 and j_ 1 give 131075, and the OR acts like an add while
                        // the index stays below 131072.
                        GameView.AddTouch(g, 11, 24, 106 + 16 * j_ - 13, 189, 14, 512 * 256 | scrollValue_ + j_, TouchOption.Create(16).Margin(20, 20, 1, 1));

                        g.SetColor(30, 30, 30);

                        // Element 0 of the entry's KadaiName array is the row label; the note at
                        // the bottom instead indexes the same array by KadaiLevelNow.
                        g.DrawString(LT(GameForm.KadaiName[GameForm.List[GameForm.FormY + j_]][0]), 28, 106 + 16 * j_ - 12);

                        if (GameForm.FormPageNow == 0)
                        {

                            // 課題の挑戦費用
                            if (GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + j_]] < 5)
                            {
                                g.DrawString(
                                YEN(GameForm.KadaiUpGessya[GameForm.List[GameForm.FormY + j_]][0] * (100 + (GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + j_]] - 1) * 50) / 100),
                                212, 106 + 16 * j_ - 12, 4);
                            }

                            // Empty slots are drawn for KadaiLevelMax from source x 159, then
                            // filled ones from source x 170 are drawn over the first KadaiLevelNow
                            // slots, 12 px apart from x 88.
                            for (i_ = 0; i_ < GameForm.KadaiLevelMax[GameForm.List[GameForm.FormY + j_]]; i_++)
                            {
                                g.DrawImage(GameForm.imgFuki,
                                88 + 12 * i_,
                                106 + 16 * j_ - 11,
                                159, 13, 11, 10);

                            }
                            for (i_ = 0; i_ < GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + j_]]; i_++)
                            {
                                // 星
                                g.DrawImage(GameForm.imgFuki,
                                88 + 12 * i_,
                                106 + 16 * j_ - 11,
                                170, 13, 11, 10);
                            }
                        }
                        else if (GameForm.FormPageNow == 1)
                        {
                            // On page 1 the cost is drawn without the level check used on page 0,
                            // using the same scaling formula.
                            g.DrawString(
                            YEN(GameForm.KadaiUpGessya[GameForm.List[GameForm.FormY + j_]][0] * (100 + (GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + j_]] - 1) * 50) / 100),
                            212, 106 + 16 * j_ - 12, 4);

                            for (i_ = 0; i_ < GameForm.KadaiLevelMax[GameForm.List[GameForm.FormY + j_]]; i_++)
                            {
                                g.DrawImage(GameForm.imgFuki,
                                88 + 12 * i_,
                                106 + 16 * j_ - 11,
                                159, 13, 11, 10);

                            }
                            for (i_ = 0; i_ < GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + j_]]; i_++)
                            {
                                // 星
                                g.DrawImage(GameForm.imgFuki,
                                88 + 12 * i_,
                                106 + 16 * j_ - 11,
                                170, 13, 11, 10);
                            }
                        }
                    }
                }

                // 矢印
                g.DrawImage(GameForm.imgMain,
                 211 + GameForm.KeyAnimeT / 6 % 3,
                 106 + 16 * GameForm.StatusY - 10, 66, 0, 16, 10);

                // 注釈
                if (GameForm.FormY + GameForm.StatusY < GameForm.ListMax)
                {
                    // Notes are drawn only when the selected absolute row FormY + StatusY is
                    // inside the list, so a cursor on an empty row shows nothing here.
                    if (GameForm.FormPageNow == 0)
                    {
                        // 最高レベル
                        if (GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + GameForm.StatusY]] >= 5)
                        {
                            g.SetColor(60, 100, 200);
                            g.DrawString("最高ﾚﾍﾞﾙに達しています", 120, 182, 2);
                            // At top level the income line sums KadaiUpGessya[id][1] through
                            // [id][KadaiLevelNow], leaving out element 0, which is the cost base.
                            // For example level 5 with values 100, 200, 300, 400, 500 in elements
                            // 1 to 5 gives 1500.
                            total = 0;
                            for (i_ = 1; i_ < GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + GameForm.StatusY]] + 1; i_++)
                            {
                                total = total + GameForm.KadaiUpGessya[GameForm.List[GameForm.FormY + GameForm.StatusY]][i_];
                            }
                            g.DrawString("授業料収入 ", 28, 198);
                            g.DrawString(YEN(total), 212, 198, 4);
                        }
                        else {
                            // Below level 5 the page shows a fixed note on the lower line and the
                            // next entry name on the upper line.
                            g.DrawString("合格すると授業料がｱｯﾌﾟ!!", 120, 198, 2);

                            // 次の課題
                            g.SetColor(60, 100, 200);
                            g.DrawString("  " + LT("次の課題"), 26, 182);

                            g.SetColor(30, 30, 30);
                            // The next name is KadaiName[id][KadaiLevelNow], one step beyond the
                            // completed levels, so each KadaiName array needs an element for every
                            // level below 5.
                            g.DrawString(LT("『<0>』", LT(GameForm.KadaiName[GameForm.List[GameForm.FormY + GameForm.StatusY]][GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + GameForm.StatusY]]]))
                            , 90, 182);
                        }
                    }
                    else if (GameForm.FormPageNow == 1)
                    {
                        // 最高レベル
                        if (GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + GameForm.StatusY]] >= 5)
                        {
                            g.SetColor(60, 100, 200);
                            g.DrawString("このコースの課題は", 26, 182);

                            g.DrawString("全て習得が完了しました", 26, 198);
                        }
                        else {
                            if (GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + GameForm.StatusY]] < 5 ||
                                GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + GameForm.StatusY]] < GameForm.KadaiLevelMax[GameForm.List[GameForm.FormY + GameForm.StatusY]])
                            {

                                // 星
                                if ((GameForm.KeyAnimeT / 6 % 2) == 0)
                                {
                                    // The star blinks in 6-tick phases, drawn when KeyAnimeT / 6
                                    // is even, at x 88 + 12 * KadaiLevelNow, the slot just after
                                    // the filled ones, which is the slot a success would fill.
                                    g.DrawImage(GameForm.imgFuki,
                                    88 + 12 * GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + GameForm.StatusY]],
                                    106 + 16 * GameForm.StatusY - 11,
                                    170, 13, 11, 10);
                                }
                            }
                            // 次の課題
                            g.SetColor(30, 30, 30);
                            g.DrawString(LT("『<0>』", LT(GameForm.KadaiName[GameForm.List[GameForm.FormY + GameForm.StatusY]][GameForm.KadaiLevelNow[GameForm.List[GameForm.FormY + GameForm.StatusY]]]))
                            , 90, 182);

                            g.SetColor(60, 100, 200);
                            g.DrawString("  次の課題", 26, 182);

                            g.DrawString("予想成功率", 26, 198);
                            // successPer is a percentage. The bar is 50 px wide, so its filled width is successPer
                            // * 50 / 100. For example, 70% fills 35 px.
                            successPer = GameForm.CallHumanKadaiPer(GameForm.HumanIndex,
                                GameForm.List[GameForm.FormY + GameForm.StatusY]);
                            // The 50 px track is drawn first, then a 1 px end piece at x 144 (94 +
                            // 50), then the fill from the sheet row at y 120 over the left part of
                            // the track.
                            g.DrawImage(GameForm.imgMain, 94, 202, 0, 115, 50, 5);
                            g.DrawImage(GameForm.imgMain, 144, 202, 0, 115, 1, 5);
                            g.DrawImage(GameForm.imgMain, 94, 202, 0, 120, successPer * 50 / 100, 5);
                            // The success value is drawn as a number ending near x 172 and is
                            // followed by a 9 by 9 icon at x 173.
                            GameForm.DrawYen(g, 172, 200, successPer, 0, 1, 1);
                            g.DrawImage(GameForm.imgMain, 173, 200, 231, 113, 9, 9);

                        }
                    }
                }
            }

            // モード40 … 姉妹校
            if (GameForm.ModeForm == 40)
            {

                // The title shows which item is open, StatusX + 1, out of ListMax; StatusX indexes
                // List to get the displayed entry, and every table below is read through that
                // entry.
                GameForm.DrawWindow(g, 220, 170, 11, LT("姉妹提携校")
                    + " " + (GameForm.StatusX + 1) + "/" + GameForm.ListMax);

                // The page arrows bob outward by 0 to 2 px, changing every 4 ticks of KeyAnimeT:
                // the left one moves left and the right one moves right.
                g.DrawImage(GameForm.imgMain, 30 - GameForm.KeyAnimeT / 4 % 3, 50, 20, 0, 4, 8);
                g.DrawImage(GameForm.imgMain, 210 + GameForm.KeyAnimeT / 4 % 3, 50, 16, 0, 4, 8);


                GameForm.DrawBox(g, 17, 85, 219, 195);

                // FormY selects one of two pages: 0 draws the profile (symbol, picture, stars,
                // text) and any other value draws the requirements page.
                GameForm.DrawScrollBarY(g, 219, 86, 107, 1, GameForm.FormY, 2);

                // 校名
                g.SetColor(60, 100, 200);

                g.DrawString(GameForm.SisterName[GameForm.List[GameForm.StatusX]] + "", 120, 70, 2);

                // A flag of -1 uses its own icon. Any other value picks a sprite row offset by
                // 11 * flag.
                if (GameForm.SisterFlag[GameForm.List[GameForm.StatusX]] == -1)
                {
                    // Both icon variants sit 20 px left of the left edge of the centred name: with
                    // a name 60 px wide the icon x is 120 - 30 - 20 = 70. The -1 icon is 13 px
                    // tall at y 69 and the others 11 px tall at y 71, so both end at y 82.
                    g.DrawImage(GameForm.imgEvent[0],
                    120 - draw_font_.StringWidth(GameForm.SisterName[GameForm.List[GameForm.StatusX]] + "") / 2 - 20,
                    69, 216, 57, 15, 13);
                }
                else
                {
                    g.DrawImage(GameForm.imgEvent[0],
                    120 - draw_font_.StringWidth(GameForm.SisterName[GameForm.List[GameForm.StatusX]] + "") / 2 - 20,
                    71, 216, 70 + 11 * GameForm.SisterFlag[GameForm.List[GameForm.StatusX]],
                    15, 11);
                }

                if (GameForm.FormY == 0)
                {
                    // シンボル
                    if (GameForm.SisterSymHuman[GameForm.List[GameForm.StatusX]] == -1)
                    {
                        // Each SisterSymHuman value from -1 to -7 selects a fixed pair of figures
                        // drawn side by side at x 27 and 43; 0 draws a single 33 by 26 picture
                        // from the event sheet instead, and any other value draws no symbol.
                        GameForm.DrawHuman(g, 27, 121, 63, 46, 3);
                        GameForm.DrawHuman(g, 43, 121, 64, 45, 3);
                    }
                    else if (GameForm.SisterSymHuman[GameForm.List[GameForm.StatusX]] == -2)
                    {
                        GameForm.DrawHuman(g, 27, 121, 74, 54, 3);
                        GameForm.DrawHuman(g, 43, 121, 59, 55, 3);
                    }
                    else if (GameForm.SisterSymHuman[GameForm.List[GameForm.StatusX]] == -3)
                    {
                        GameForm.DrawHuman(g, 27, 121, 57, 50, 3);
                        GameForm.DrawHuman(g, 43, 121, 80, 52, 3);
                    }
                    else if (GameForm.SisterSymHuman[GameForm.List[GameForm.StatusX]] == -4)
                    {
                        GameForm.DrawHuman(g, 27, 121, 28, 19, 3);
                        GameForm.DrawHuman(g, 43, 121, 11, 11, 3);
                    }
                    else if (GameForm.SisterSymHuman[GameForm.List[GameForm.StatusX]] == -5)
                    {
                        GameForm.DrawHuman(g, 27, 121, 31, 25, 3);
                        GameForm.DrawHuman(g, 43, 121, 16, 17, 3);
                    }
                    else if (GameForm.SisterSymHuman[GameForm.List[GameForm.StatusX]] == -6)
                    {
                        GameForm.DrawHuman(g, 27, 121, 52, 49, 3);
                        GameForm.DrawHuman(g, 43, 121, 51, 48, 3);
                    }
                    else if (GameForm.SisterSymHuman[GameForm.List[GameForm.StatusX]] == -7)
                    {
                        GameForm.DrawHuman(g, 27, 121, 26, 28, 3);
                        GameForm.DrawHuman(g, 43, 121, 17, 18, 3);
                    }
                    else if (GameForm.SisterSymHuman[GameForm.List[GameForm.StatusX]] == 0)
                    {
                        g.DrawImage(GameForm.imgEvent[0], 26, 124, 0, 180, 33, 26);
                    }

                    // 服装
                    GameForm.DrawHuman(g, 180, 122, 0, GameForm.SeifukuKigae[0][0], 6);
                    // The two figures on the right use row 0 and row 1 of SeifukuKigae, both at
                    // column 0, with different third and last arguments.
                    GameForm.DrawHuman(g, 196, 122, 35, GameForm.SeifukuKigae[1][0], 6);

                    // SisterGraph picks a 108 by 45 tile from a grid four tiles tall: column is
                    // SisterGraph / 4 and row is SisterGraph % 4. For example 6 gives column 1,
                    // row 2, source (108, 90).
                    g.DrawImage(GameForm.imgEvent[0],
                    66,
                    105,
                    108 * (GameForm.SisterGraph[GameForm.List[GameForm.StatusX]] / 4),
                    45 * (GameForm.SisterGraph[GameForm.List[GameForm.StatusX]] % 4),
                    108,
                    45);

                    // The star row is centred on x 120: the first star is at 120 - 12 * max / 2 +
                    // 1. For example SisterStarMax 5 gives x 91, with stars every 12 px up to 139;
                    // filled stars are drawn over the first SisterStarNow slots at the same
                    // positions.
                    for (i_ = 0; i_ < GameForm.SisterStarMax[GameForm.List[GameForm.StatusX]]; i_++)
                    {
                        // 星
                        g.DrawImage(GameForm.imgFuki,
                        120 - 12 * GameForm.SisterStarMax[GameForm.List[GameForm.StatusX]] / 2 + 1 + 12 * i_,
                        94,
                        159, 13, 11, 10);
                    }
                    for (i_ = 0; i_ < GameForm.SisterStarNow[GameForm.List[GameForm.StatusX]]; i_++)
                    {
                        // 星
                        g.DrawImage(GameForm.imgFuki,
                        120 - 12 * GameForm.SisterStarMax[GameForm.List[GameForm.StatusX]] / 2 + 1 + 12 * i_,
                        94,
                        170, 13, 11, 10);
                    }

                    // 紹介文
                    GameForm.AddKaiwa(GameForm.SisterMemo[GameForm.List[GameForm.StatusX]], 0, 0, 14, 3);
                    g.SetColor(30, 30, 30);

                    g.DrawString(GameForm.KaiwaLine[0], 120, 158, 2);
                    g.DrawString(GameForm.KaiwaLine[1], 120, 173, 2);
                }
                else {
                    // 項目名
                    g.SetColor(30, 30, 30);
                    // The second page draws only its heading and one label here.
                    g.DrawString("募集要項", 120, 94, 2);

                    g.DrawString("友達の数", 32, 110);
                }

                // The status line appears only while SisterGoDayNow is positive and the school
                // being sent to is the one displayed; any other school shows the normal bottom
                // line.
                if (GameForm.SisterGoDayNow > 0 &&
                       GameForm.SisterGoIndex == GameForm.List[GameForm.StatusX])
                {
                    g.SetColor(60, 100, 200);
                    // Remaining time is SisterGoDayMax - SisterGoDayNow; exactly 1 gets its own
                    // wording, otherwise the number is inserted. For example a maximum of 4 and a
                    // current value of 1 show 3.
                    if (GameForm.SisterGoDayMax - GameForm.SisterGoDayNow == 1)
                    {
                        g.DrawString(GameForm.Seibetu(GameForm.HumanZyumin[GameForm.SisterGoHuman]) + "が留学中 今週まで", 120, 198, 2);
                    }
                    else {
                        g.DrawString(GameForm.Seibetu(GameForm.HumanZyumin[GameForm.SisterGoHuman]) + "が留学中 あと" + (GameForm.SisterGoDayMax - GameForm.SisterGoDayNow) + "週", 120, 198, 2);
                    }
                }
                else {
                    // On the profile page the bottom line is a plain note; on the other page it
                    // becomes a single selectable item with its own highlight and animated arrow.
                    if (GameForm.FormY == 0)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString("お申込みは下画面から", 120, 198, 2);
                    }
                    else {
                        // 選択バー
                        g.SetColor(159, 189, 255);
                        g.FillRect(88, 197, 64, 14);

                        // 矢印
                        g.DrawImage(GameForm.imgMain,
                         148 + GameForm.KeyAnimeT / 6 % 3,
                         201,
                         66, 0, 16, 10);

                        // 項目名
                        g.SetColor(30, 30, 30);
                        g.DrawString("留学する", 120, 198, 2);
                    }
                }
            }

            // モード41 … 成績
            if (GameForm.ModeForm == 41)
            {
                // This screen has no list of its own; one bar per entry of SchoolSeiseki is drawn,
                // and StatusX picks the column described at the bottom.
                GameForm.DrawWindow(g, 220, 170, 11, "過去 5年の成績推移");
                // These two touch areas use the same bobbing offset, KeyAnimeT / 4 % 3, as the
                // page arrows in modes 40, 42 and 45, placed at x 40 and 200.
                GameView.AddTouch(g, 1, 40 - GameForm.KeyAnimeT / 4 % 3,
                53,
                apdat_.resCom_.seb[0],
                3, 16);
                GameView.AddTouch(g, 1, 200 + GameForm.KeyAnimeT / 4 % 3,
                53,
                apdat_.resCom_.seb[0],
                1, 18);
                GameForm.DrawBox(g, 17, 85, 219, 195);

                // The scroll-bar touch is registered with a one-item, one-row list, so this screen
                // does not scroll.
                GameView.AddTouch(g, 12, 219, 86, 3, 107, 4096 * 256, TouchOption.Create(new int[]{1, 1, 0}));

                g.SetColor(60, 100, 200);
                g.DrawString("平均点と全国順位 ", 120, 70, 2);

                // The clip limits the two figures to the band from y 66 to 85, between the heading
                // and the top of the frame.
                g.SetClip(0, 66, 240, 19);

                // 服装
                GameForm.DrawHuman(g, 26, 66, 0, GameForm.SeifukuKigae[0][0], 3);

                GameForm.DrawHuman(g, 198, 66, 35, GameForm.SeifukuKigae[1][0], 6);

                g.ClearClip();

                g.SetColor(30, 30, 30);
                // The rank labels on the right and the score labels on the left sit 6 px above the
                // dark grid lines at y 100, 140 and 180; the lighter lines at y 120 and 160 mark
                // the halfway steps.
                g.DrawString("1位", 215, 94, 4);

                g.DrawString("100", 215, 134, 4);

                g.DrawString("200", 215, 174, 4);

                g.SetColor(159, 189, 255);
                g.FillRect(46, 100, 147, 1);
                g.FillRect(46, 140, 147, 1);
                g.FillRect(46, 180, 147, 1);

                g.SetColor(220, 235, 255);
                g.FillRect(46, 120, 147, 1);
                g.FillRect(46, 160, 147, 1);

                g.SetColor(0, 128, 0);
                g.DrawString("500", 24, 94);
                g.DrawString("250", 24, 134);
                g.DrawString("0点", 24, 174);

                // グラフ
                for (i_ = 0; i_ < GameForm.SchoolSeiseki.Length; i_++)
                {
                    // Bar height is 80 * score / 500, so 500 fills the full 80 px from y 100 to
                    // 180 and 250 gives 40 px; the bar is drawn upward from its base at y 180.
                    xx = 80 * GameForm.SchoolSeiseki[i_] / 500;
                    g.DrawImage(
                        GameForm.imgMain,
                        186 - i_ * 10,
                        180 - xx,
                        131, 134, 7, xx
                        );

                    // Each column gets a touch area carrying 15 * 256 * 256 | i_, that is 983040
                    // plus the column index, with the same x as its bar.
                    GameView.AddTouch(g, 29, 186 - i_ * 10, 100, 7, 80, 15 * 256 * 256 | i_, TouchOption.Create().Margin(2, 2, 15, 35));
                }

                for (i_ = 0; i_ < GameForm.SchoolSeiseki.Length; i_++)
                {
                    g.SetColor(30, 64, 255);
                    // A segment joins column i_ to column i_ + 1 only when SchoolRank[i_ + 1] is
                    // non-zero; the last column has no successor and draws no segment. SchoolRank
                    // needs at least as many entries as SchoolSeiseki, because both are indexed up
                    // to SchoolSeiseki.Length.
                    if (i_ < GameForm.SchoolSeiseki.Length - 1)
                    {
                        if (GameForm.SchoolRank[i_ + 1] != 0)
                        {
                            // The rank maps to y = 99 + 80 * rank / 200, so rank 1 is near the top
                            // and rank 200 is at the bottom. For example, rank 100 gives y = 139,
                            // next to the "100" label. Index 0 is the newest year and is at the
                            // right (x = 186); older years step left by 10.
                            g.DrawLine(
                            186 - i_ * 10 + 3,
                            99 + 80 * GameForm.SchoolRank[i_] / 200 + 1,
                            186 - (i_ + 1) * 10 + 3,
                            99 + 80 * GameForm.SchoolRank[i_ + 1] / 200 + 1
                            , 2);

                        }
                    }
                }
                for (i_ = 0; i_ < GameForm.SchoolSeiseki.Length; i_++)
                {
                    // Rank 0 draws no marker. Each marker is a 3 by 3 square with a 1 px white
                    // centre, placed at 99 + 80 * rank / 200 so that its centre lies on the line
                    // endpoint, which is offset by +1.
                    if (GameForm.SchoolRank[i_] != 0)
                    {
                        xx = 80 * GameForm.SchoolRank[i_] / 200;
                        g.SetColor(30, 30, 255);
                        g.FillRect(186 - i_ * 10 + 2, 99 + xx, 3, 3);
                        g.SetColor(255, 255, 255);
                        g.FillRect(186 - i_ * 10 + 3, 99 + xx + 1, 1, 1);
                    }
                }

                // 矢印
                g.DrawImage(GameForm.imgMain, 187 - GameForm.StatusX * 10 - 1, 84 - GameForm.KeyAnimeT / 4 % 3, 131, 0, 10,
                16);
                // Two markers frame the selected column at x 186 - StatusX * 10, one above the
                // chart and one below it, both bobbing with KeyAnimeT / 4 % 3.
                g.DrawImage(GameForm.imgMain, 186 - GameForm.StatusX * 10 - 1, 183 + GameForm.KeyAnimeT / 4 % 3, 82, 4, 8, 4);

                g.SetColor(30, 30, 30);
                // Legend swatch: a dark 9 by 9 square with a 7 by 7 piece of the bar image inside
                // it.
                g.FillRect(25, 200, 9, 9);
                g.DrawImage(GameForm.imgMain, 26, 201, 131, 134, 7, 7);

                g.SetColor(60, 100, 200);
                // StatusX counts back from the newest result: 0 and 1 have their own labels, and
                // larger values fill the count template with StatusX.
                if (GameForm.StatusX == 0)
                {
                    g.DrawString("今回", 40, 198);
                }
                else if (GameForm.StatusX == 1)
                {
                    g.DrawString("前回", 40, 198);

                }
                else {
                    g.DrawString(LT("<0>回前", GameForm.StatusX), 40, 198);
                }

                g.SetColor(0, 128, 0);
                // A score of 0 counts as no data and shows dashes; the rank below treats 0 the
                // same way.
                if (GameForm.SchoolSeiseki[GameForm.StatusX] == 0)
                {
                    g.DrawString(LF(",+18"), "---点", 108, 198, 4);
                }
                else {
                    g.DrawString(LF(",+18"), LT("<0>点", GameForm.SchoolSeiseki[GameForm.StatusX]), 108, 198, 4);
                }

                // The two layouts differ only in x: the non-Jp branch moves the label and the
                // two-dot line symbol 18 px to the right (132 to 150, 116 to 134).
                if (Jp())
                {
                    // 凡例
                    g.SetColor(60, 100, 200);
                    g.DrawString("全国順位", 132, 198);

                    g.SetColor(30, 30, 255);
                    g.FillRect(116, 204, 3, 3);
                    g.SetColor(30, 30, 255);
                    g.FillRect(124, 204, 3, 3);
                    g.SetColor(30, 30, 255);
                    g.FillRect(117, 205, 7, 1);

                    g.SetColor(30, 30, 30);
                    if (GameForm.SchoolRank[GameForm.StatusX] == 0)
                    {
                        g.DrawString("--位", 212, 198, 4);
                    }
                    else {
                        g.DrawString(LT("<0>位", GameForm.SchoolRank[GameForm.StatusX]), 212, 198, 4);
                    }
                }
                else {
                    g.SetColor(60, 100, 200);
                    g.DrawString("全国順位", 150, 198);
                    g.SetColor(30, 30, 255);
                    g.FillRect(134, 204, 3, 3);
                    g.SetColor(30, 30, 255);
                    g.FillRect(142, 204, 3, 3);
                    g.SetColor(30, 30, 255);
                    g.FillRect(135, 205, 7, 1);

                    g.SetColor(30, 30, 30);
                    if (GameForm.SchoolRank[GameForm.StatusX] == 0)
                    {
                        g.DrawString("--位", 212, 198, 4);
                    }
                    else {
                        g.DrawString(LT("<0>位", GameForm.SchoolRank[GameForm.StatusX]), 212, 198, 4);
                    }
                }

            }

            // モード42 … 専門
            if (GameForm.ModeForm == 42)
            {

                // Same item counter as mode 40; StatusX selects the entry through List.
                GameForm.DrawWindow(g, 220, 170, 11, LT("人気ｽﾎﾟｯﾄ辞典")
                    + " " + (GameForm.StatusX + 1) + "/" + GameForm.ListMax);

                g.DrawImage(GameForm.imgMain, 30 - GameForm.KeyAnimeT / 4 % 3, 50, 20, 0, 4, 8);
                g.DrawImage(GameForm.imgMain, 210 + GameForm.KeyAnimeT / 4 % 3, 50, 16, 0, 4, 8);

                // The touch areas use the same x and bobbing offset as the arrow images drawn just
                // above them.
                GameView.AddTouch(g, 1, 30 - GameForm.KeyAnimeT / 4 % 3,
                53,
                apdat_.resCom_.seb[0],
                3, 16);
                GameView.AddTouch(g, 1, 210 + GameForm.KeyAnimeT / 4 % 3,
                53,
                apdat_.resCom_.seb[0],
                1, 18);

                GameForm.DrawBox(g, 17, 85, 219, 195);

                GameView.AddTouch(g, 12, 219, 86, 3, 107, 4096 * 256, TouchOption.Create(new int[]{1, 1, 0}));

                // built_[i_] marks which of the entry's four required facility slots,
                // SenmonKentikuP[id][0..3], are present; KentikuPointIndex maps a slot's point to
                // a facility index, and only values above 0 are checked.
                int[] built_ = new int[4];

                for ( i_ = 0; i_ < 4; i_++)
                {
                    if (GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]] > 0)
                    {
                        // For these modes, and for point 105, the facility only counts once
                        // KentikuEnabled reaches 2. Mode 5, and points 12 and 14,
                        // count as soon as they exist.
                        if (GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]]] == 2
                            || GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]]] == 3
                            || GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]]] == 7
                            || GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]]] == 8
                            || GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]]] == 105)
                        {
                            if (GameForm.KentikuEnabled[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]]] >= 2)
                            {
                                built_[i_] = 1;
                            }
                        }
                        else if (GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]]] == 5)
                        {
                            built_[i_] = 1;
                        }
                        else if (GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]]] == 12)
                        {
                            built_[i_] = 1;
                        }
                        else if (GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]]] == 14)
                        {
                            built_[i_] = 1;
                        }
                        else if (GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]]] == 55)
                        {
                            // Point 55 uses the same KentikuEnabled >= 2 rule as the modes above,
                            // but it is tested only after the mode checks, so a facility whose
                            // mode is 2, 3, 5, 7 or 8 never reaches this branch.
                            if (GameForm.KentikuEnabled[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]]] >= 2)
                            {
                                built_[i_] = 1;
                            }
                        }
                    }
                }

                // k becomes 1 when slots 0 and 1 are both present and at least one of slots 2 and
                // 3 is present, so slot 3 counts as an alternative to slot 2. For example {1, 1,
                // 0, 1} gives 1, and {1, 0, 1, 1} gives 0.
                k = 0;
                if (built_[0] == 1 && built_[1] == 1)
                {
                    if (built_[2] == 1 || built_[3] == 1)
                    {
                        k = 1;
                    }
                }

                // 項目名
                g.SetColor(30 + 21, 30 - 4, 51 + 38);

                // The entry counts as available when its SenmonPointList value is positive or k is
                // 1. The name is shifted left by half the suffix's width and the suffix starts at
                // 120 plus half the name's width, so the pair together sits near the middle.
                if (GameForm.SenmonPointList[GameForm.SenmonPoint[GameForm.List[GameForm.StatusX]]] > 0 || k > 0)
                {
                    x = draw_font_.StringWidth(LT(" 建設可能"));
                    g.DrawString(
                        LT(GameForm.SenmonName[GameForm.List[GameForm.StatusX]])
                        , 120 - x / 2, 70, 2);
                    g.SetColor(30 - 30, 30 + 6, 51 + 119);
                    g.DrawString(
                        LT(" 建設可能")
                        , 120 + draw_font_.StringWidth(LT(GameForm.SenmonName[GameForm.List[GameForm.StatusX]])) / 2, 70, 2);
                }
                else {
                    x = draw_font_.StringWidth(LT(" 現在建設不可"));
                    g.DrawString(
                        LT(GameForm.SenmonName[GameForm.List[GameForm.StatusX]])
                        , 120 - x / 2, 70, 2);
                    g.SetColor(205, 26, 39);
                    g.DrawString(
                        LT(" 現在建設不可")
                        ,
                         120 + draw_font_.StringWidth(LT(GameForm.SenmonName[GameForm.List[GameForm.StatusX]])) / 2,
                            70, 2);
                }

                g.SetColor(30 + 21, 30 - 4, 51 + 38);
                // Three display columns 64 px apart from x 24; each is drawn under its own 63 by
                // 65 clip, so a wide building cannot spill into the next column.
                for ( i_ = 0; i_ < 3; i_++)
                {
                    g.SetClip(0, 0, 216, 216);

                    xx_ = 0;

                    // When slot 3 holds a facility, the third column cycles on FormTime: 0 to 14
                    // shows slot 2, 15 to 19 shows only the linking word, 20 to 34 shows slot 3,
                    // 35 to 39 the word again, and 40 onward shows slot 3. Setting xx_ to 1 is
                    // what skips the picture on those word frames.
                    if (i_ == 2 && GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][3]] != 0)
                    {
                        // 2つ置かれている場合
                        if (GameForm.FormTime >= 15 && GameForm.FormTime < 20
                            || GameForm.FormTime >= 35
                            && GameForm.FormTime < 40)
                        {
                            g.DrawString("または", 46 + 60 * i_ - draw_font_.StringWidth(LT("または")) / 2, 113);
                            xx_ = 1;
                        }
                    }

                    if (xx_ == 0)
                    {
                        g.SetClip(24 + i_ * 64, 111, 63, 65);

                        // Column i_ normally shows slot i_; in the third column the facility
                        // switches to slot 3 from FormTime 20 on.
                        facility = GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i_]];
                        if (i_ == 2)
                        {
                            if (GameForm.FormTime >= 20
                                && GameForm.KentikuPointIndex[
                                    GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][3]] != 0)
                            {
                                facility = GameForm.KentikuPointIndex[
                                    GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][3]];
                            }
                        }

                        // A non-negative KentikuGraph is drawn through DrawBillSample, moved 15 px
                        // right or left when KentikuKatati is 1 or 2. The negative codes -3, -4,
                        // -9, -12, -13 and -14 pick fixed images, and every one of them ends at y
                        // 169: for example -4 is 45 px tall from y 124, and codes -12 to -14 start
                        // at 169 - KentikuHY, so an HY of 40 starts at y 129.
                        if (facility >= 0)
                        {
                            if (GameForm.KentikuGraph[facility] >= 0)
                            {
                                xx_ = 0;

                                if (GameForm.KentikuKatati[facility] == 1)
                                {
                                    xx_ = 15;
                                }
                                else if (GameForm.KentikuKatati[facility] == 2)
                                {
                                    xx_ = -15;
                                }

                                GameForm.DrawBillSample(
                                                    g,
                                                    24 + 64 * i_ + xx_,
                                                    140, facility);
                            }
                            else if (GameForm.KentikuGraph[facility] == -3)
                            {
                                g.DrawImage(GameForm.imgRoad[1], 24 + 64 * i_, 140, 60, 0, 60, 29);
                            }
                            else if (GameForm.KentikuGraph[facility] == -4)
                            {
                                // 斜め
                                g.DrawImage(GameForm.imgRoad[2], 24 + 64 * i_, 124, 0, 0, 60, 45);
                            }
                            else if (GameForm.KentikuGraph[facility] == -9)
                            {
                                g.DrawImage(GameForm.imgSeason, 24 + 64 * i_, 140, 60, 121, 60, 29);
                            }
                            else if (GameForm.KentikuGraph[facility] == -12)
                            {
                                g.DrawImage(GameForm.imgSeason, 24 + 64 * i_,
                                169 - GameForm.KentikuHY[facility],
                                GameForm.KentikuShort[facility][0], GameForm.KentikuShort[facility][1],
                                GameForm.KentikuHX[facility], GameForm.KentikuHY[facility]
                                );
                            }
                            else if (GameForm.KentikuGraph[facility] == -13)
                            {
                                g.DrawImage(GameForm.imgBill[13], 24 + 64 * i_,
                                169 - GameForm.KentikuHY[facility],
                                GameForm.KentikuShort[facility][0], GameForm.KentikuShort[facility][1],
                                GameForm.KentikuHX[facility], GameForm.KentikuHY[facility]
                                );
                            }
                            else if (GameForm.KentikuGraph[facility] == -14)
                            {
                                g.DrawImage(GameForm.imgSeasonB, 24 + 64 * i_,
                                169 - GameForm.KentikuHY[facility],
                                GameForm.KentikuShort[facility][0], GameForm.KentikuShort[facility][1],
                                GameForm.KentikuHX[facility], GameForm.KentikuHY[facility]
                                );
                            }
                            // The clip is cleared before the label so a name wider than its column
                            // is not cut off; the label is centred on the column at 54 + 64 * i_.
                            g.ClearClip();

                            g.SetColor(60, 100, 200);
                            if (GameForm.KentikuGraph[facility] == -4)
                            {
                                // 項目名
                                g.DrawString("斜面", 54 + 64 * i_, 94, 2);

                            }
                            else {
                                // 項目名
                                g.DrawString(LF("11,,+1"), GameForm.KentikuName[facility], 54 + 64 * i_, 94, 2);

                            }
                        }
                    }
                }

                // Three research-point icons 30 px apart, each followed by the entry's
                // SenmonUpKenkyu value when that value is non-zero.
                for ( i_ = 0; i_ < 3; i_++)
                {
                    g.DrawImage(GameForm.imgDataIcon, 24 + 30 * i_, 172,
                    16 * i_, 16, 16, 16);
                    if (GameForm.SenmonUpKenkyu[GameForm.List[GameForm.StatusX]][i_] != 0)
                    {
                        // 研究ﾎﾟｲﾝﾄ
                        GameForm.DrawYen(g,
                        51 + 30 * i_,
                        178,
                        GameForm.SenmonUpKenkyu[GameForm.List[GameForm.StatusX]][i_],
                        2, 1);
                    }
                }

                for ( i_ = 0; i_ < 4; i_++)
                {
                    // 性格
                    g.DrawImage(GameForm.imgDataIcon, 122 + 23 * i_, 172, 16 * i_, 0, 16, 16);
                    // CallSeikakuPower gives a signed level: a positive level stacks that many red
                    // arrows upward from y 180, 7 px apart, and a negative one stacks the same
                    // number of blue arrows. The lowest arrow is 9 px tall and the rest 8 px, so
                    // level -2 draws blue arrows at y 180 and 173.
                    if (GameForm.CallSeikakuPower(GameForm.SenmonUpSeikaku[GameForm.List[GameForm.StatusX]][i_]) != 0)
                    {
                        level = GameForm.CallSeikakuPower(GameForm.SenmonUpSeikaku[GameForm.List[GameForm.StatusX]][i_]);
                        if (level >= 0)
                        {
                            for ( j = 0; j < level; j++)
                            {
                                if (j > 0)
                                {
                                    // 赤矢印
                                    g.DrawImage(GameForm.imgMain, 122 + 23 * i_ + 10,
                                    180 - j * 7, 223, 66, 8, 8);
                                }
                                else {
                                    // 赤矢印
                                    g.DrawImage(GameForm.imgMain, 122 + 23 * i_ + 10,
                                    180 - j * 7, 223, 66, 8, 9);
                                }
                            }
                        }
                        else {
                            for ( j = 0; j < 0 - level; j++)
                            {
                                if (j > 0)
                                {
                                    // 青矢印
                                    g.DrawImage(GameForm.imgMain, 122 + 23 * i_ + 10,
                                    180 - j * 7, 223, 76, 8, 8);
                                }
                                else {
                                    // 青矢印
                                    g.DrawImage(GameForm.imgMain, 122 + 23 * i_ + 10,
                                    180 - j * 7, 223, 76, 8, 9);
                                }
                            }
                        }
                    }
                }

                // This line depends only on the SenmonPointList value and ignores k, so the
                // heading can show the entry as available while this line says it is absent.
                if (GameForm.SenmonPointList[GameForm.SenmonPoint[GameForm.List[GameForm.StatusX]]] > 0)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString("学校内に存在します", 120, 198, 2);
                }
                else {
                    g.SetColor(30, 30, 30);
                    g.DrawString("学校内に存在してません", 120, 198, 2);
                }
            }

            // モード44 … クラスの生徒
            if (GameForm.ModeForm == 44)
            {
                // GameForm.BillIndex is overwritten on every draw with the class chosen by
                // StatusX, and every lookup below goes through it.
                GameForm.BillIndex = GameForm.TClassList[GameForm.StatusX];

                GameForm.DrawWindow(g, 220, 170, 11,
                    LT("<0>の生徒", GameForm.JClass(GameForm.BillClass[GameForm.BillIndex])));

                // The page-switching touch areas are registered only when there is more than one
                // class to move between.
                if (GameForm.TClassListMax > 1)
                {
                    GameView.AddTouch(g, 1, 31 - GameForm.KeyAnimeT / 4 % 3,
                    53,
                    apdat_.resCom_.seb[0],
                    3, 16);
                    GameView.AddTouch(g, 1, 202 + GameForm.KeyAnimeT / 4 % 3,
                    53,
                    apdat_.resCom_.seb[0],
                    1, 18);
                }

                by = 72;
                // Header frame from y 72 to 94, holding the class average line at y 77.
                GameForm.DrawBox(g, 17, by, 219, by + 22);

                by = 110;
                // List frame from y 113 to 193 (165 + 110 - 82); four 16 px rows fit, starting at
                // y 123.
                GameForm.DrawBox(g, 17, by + 3, 219, 165 + by - 82);

                GameView.AddTouch(g, 12, 219, by + 4, 3, 78, 4096 * 256, TouchOption.Create(new int[]{1, 1, 0}));

                g.SetColor(60, 100, 200);

                if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_)
                {
                    scrollValue_ = GameForm.FormY;
                    select_ = GameForm.StatusY + scrollValue_;
                }

                // Fixed touch areas for list rows 0 to 3 carry codes 131072 + row, at tops 123,
                // 139, 155 and 171; code 131076 is the button at the bottom, matching StatusY 4 in
                // the selection drawing below.
                GameView.AddTouch(g, 3, 25, by + 26 - 13, 188, 14, 512 * 256 + 0, TouchOption.Create().Margin(20, 20, 1, 1));
                GameView.AddTouch(g, 3, 25, by + 26 + 16 - 13, 188, 14, 512 * 256 + 1, TouchOption.Create().Margin(20, 20, 1, 1));
                GameView.AddTouch(g, 3, 25, by + 26 + 32 - 13, 188, 14, 512 * 256 + 2, TouchOption.Create().Margin(20, 20, 1, 1));
                GameView.AddTouch(g, 3, 25, by + 26 + 48 - 13, 188, 14, 512 * 256 + 3, TouchOption.Create().Margin(20, 20, 1, 1));
                GameView.AddTouch(g, 3, 70, 197, 100, 14, 512 * 256 + 4);

                // 選択枠
                if (GameForm.StatusY <= 3)
                {
                    g.SetColor(159, 189, 255);
                    g.FillRect(25, by + 26 + 16 * GameForm.StatusY - 13, 188, 14);

                    g.DrawImage(GameForm.imgMain, 211 + GameForm.KeyAnimeT / 6 % 3, by + 26 + 16 * GameForm.StatusY - 10, 66, 0, 16, 10);
                }
                else if (GameForm.StatusY == 4)
                {
                    g.SetColor(159, 189, 255);
                    g.FillRect(70, 197, 100, 14);
                    g.DrawImage(GameForm.imgMain, 167 + GameForm.KeyAnimeT / 6 % 3, 201, 66, 0, 16, 10);
                }
                // When both BillGoBack entries are negative, a red message replaces the column
                // headers; the rows are still drawn below.
                if (GameForm.BillGoBack[GameForm.BillIndex][0] < 0 &&
                GameForm.BillGoBack[GameForm.BillIndex][1] < 0)
                {
                    g.SetColor(255, 30, 30);
                    g.DrawString("正門と道がつながっていません"
                    , 120, by - 12, 2);
                }
                else if (GameForm.FormX == 0)
                {
                    // FormX 0 is the subject view: five icons 27 px apart, a total header, and a 1
                    // px divider at x 180 where the bars start. Any other FormX shows the
                    // three-value view.
                    for ( i_ = 0; i_ < 5; i_++)
                    {
                        g.DrawImage(GameForm.imgDataIcon, 45 + 27 * i_, by - 11,
                        23 * i_, 33, 23, 12);
                    }

                    g.SetColor(60, 100, 200);
                    g.DrawString("合計"
                    , 198, by - 12, 2);

                    g.SetColor(60, 100, 200);
                    g.FillRect(180, 123, 1, 62);
                }
                else {
                    // 項目名
                    string[] paraNames = {"頭脳", "運動", "人気"
                    };
                    g.SetColor(60, 100, 200);
                    // The three headers sit at x 139, 171 and 203, above the value columns drawn
                    // later at 148 + 30 * j.
                    for (i_ = 0; i_ < 3; i_++)
                    {
                        g.DrawString(
                            LT(paraNames[i_])
                        , 54 + 32 * i_ + 15 + 70, 100, 2);
                    }
                }

                // 平均学力
                g.SetColor(60, 100, 200);
                g.DrawString(
                    LT("<0>の平均学力", GameForm.JClass(GameForm.BillClass[GameForm.BillIndex]))
                , 34, 77
                );
                // w adds all five CallKamokuNow values of every occupied seat and x counts those
                // seats, so the header shows the average per-student total, not a per-subject
                // mean. For example totals of 300 and 200 give w 500, x 2 and 250.
                w = 0;
                x = 0;
                // Seats run up to BillInMax; a negative BillHuman entry is an empty seat and gets
                // the grey placeholder.
                for (i_ = 0; i_ < GameForm.BillInMax[GameForm.BillIndex]; i_++)
                {
                    if (GameForm.BillHuman[GameForm.BillIndex][i_] >= 0)
                    {
                        // GameForm.HumanIndex is overwritten for each occupied seat, so after the
                        // loop it holds the last occupied seat's human.
                        GameForm.HumanIndex = GameForm.BillHuman[GameForm.BillIndex][i_];
                        g.SetClip(
                        24, by + 26 + 16 * i_ - 12 - 5, 16,
                                    18);
                        // サムネ
                        GameForm.DrawHuman(g,
                        24, by + 26 + 16 * i_ - 12 - 5,
                        GameForm.HumanFace[GameForm.HumanIndex],
                        GameForm.HumanBody(GameForm.HumanIndex),
                        3,
                         GameForm.HumanFireNow[GameForm.HumanIndex]);
                        g.ClearClip();

                        // 中身の平均
                        x++;
                        // The average is accumulated in both views, before the FormX branch, so
                        // the header value does not depend on which view is shown.
                        for (j = 0; j < 5; j++)
                        {
                            w += GameForm.CallKamokuNow(GameForm.HumanZyumin[GameForm.HumanIndex], j);
                        }


                        if (GameForm.FormX == 0)
                        {
                            total = 0;
                            // 教科個別
                            for (j = 0; j < 5; j++)
                            {
                                // Each subject value is drawn at 64 + 27 * j, under the matching
                                // icon, and total collects the same five values for the bar.
                                GameForm.DrawYen(g,
                                64 + 27 * j,
                                        by + 12 + 12 + 16 * i_ - 8, GameForm.CallKamokuNow(GameForm.HumanZyumin[GameForm.HumanIndex], j), 0, 1, 1);
                                total = total + GameForm.CallKamokuNow(GameForm.HumanZyumin[GameForm.HumanIndex], j);
                            }
                            // A positive HumanData[..][1] replaces the bar with a small-font
                            // label.
                            if (GameForm.HumanData[GameForm.HumanIndex][1] > 0)
                            {
                                // A temporary smaller font is used for the "on tour" label. The
                                // previous font is set again and the temporary one disposed
                                // before continuing.
                                Font font_ = new Font();
                                // The temporary font's size is read before the change and written
                                // back before disposal.
                                int p = font_.GetSize();
                                font_.SetSize(10, true);

                                g.SetFont(font_);

                                g.SetColor(60, 100, 200);
                                g.DrawString(LT("遠征中"),
                                183,
                                        by + 12 + 12 + 16 * i_ - 8);

                                font_.SetSize(p, true);
                                g.SetFont(draw_font_);
                                font_.Dispose();
                            }
                            else {
                                if (total > 0)
                                {

                                    // グラフ
                                    xx_ = total * 33 / (100 * 5);
                                    // Bar width is total * 33 / 500, so a total of 500 gives 33 px
                                    // and 250 gives 16 px. An 8 px body, a 1 px end piece at 180 +
                                    // xx_ and a 7 px overlay are drawn in that order; a total of 0
                                    // draws nothing.
                                    g.DrawImage(GameForm.imgMain,
                                    180,
                                    by + 12 + 12 + 16 * i_ - 8,
                                    131, 107, xx_, 8);

                                    g.DrawImage(GameForm.imgMain, 180 + xx_,
                                    by + 12 + 12 + 16 * i_ - 8,
                                    131, 107, 1, 8);

                                    g.DrawImage(GameForm.imgMain,
                                    180,
                                    by + 12 + 12 + 16 * i_ - 8,
                                    131, 115, xx_, 7);
                                }
                            }
                        }
                        else {

                            // A negative HumanStatus shows the name in red.
                            if (GameForm.HumanStatus[GameForm.HumanIndex] < 0)
                            {
                                g.SetColor(255, 30, 30);
                            }
                            else {
                                g.SetColor(30, 30, 30);
                            }
                            g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]],
                            43, by + 26 + 16 * i_ - 12
                            );

                            for (j = 0; j < 3; j++)
                            {
                                GameForm.DrawYen(g, 146 + 30 * j + 2,
                                    by + 26 + 16 * i_ - 10,
                                    GameForm.ZyuminParaNow2(GameForm.HumanZyumin[GameForm.HumanIndex], j), 0, 1, 1);
                            }
                        }
                    }
                    else {
                        // 空き
                        g.SetColor(96, 96, 96);
                        g.DrawString("空き",
                        43, by + 26 + 16 * i_ - 12
                        );
                    }
                }

                g.SetColor(30, 30, 30);
                // Clamping the count to 1 keeps the division defined for a class with no occupied
                // seats, which then shows 0.
                if (x < 1)
                {
                    x = 1;
                }
                g.DrawString(LT("<0>点", (w / x)),
                200, 77
                , 4);

                g.SetColor(30, 30, 30);
                g.DrawString("特別授業を行う",
                120
                , 198, 2);

            }

            // モード45 … 過去に開催した行事
            if (GameForm.ModeForm == 45)
            {

                // Pages hold five entries, so the count is (ListMax - 1) / 5 + 1; ListMax 12 gives
                // 3 pages. C# division truncates toward zero, so ListMax 0 gives (-1) / 5 = 0 and
                // still shows one page.
                GameForm.DrawWindow(g, 220, 170, 11, LT("行事開催")
                    + " " + (GameForm.StatusX + 1) + "/" + ((GameForm.ListMax - 1) / 5 + 1));

                // ページ対応
                if ((GameForm.ListMax - 1) / 5 + 1 > 1)
                {
                    // The arrows and their touch areas appear only when there is more than one
                    // page.
                    g.DrawImage(GameForm.imgMain, 30 - GameForm.KeyAnimeT / 4 % 3, 50, 20, 0, 4, 8);
                    g.DrawImage(GameForm.imgMain, 210 + GameForm.KeyAnimeT / 4 % 3, 50, 16, 0, 4, 8);

                    GameView.AddTouch(g, 1, 30 - GameForm.KeyAnimeT / 4 % 3,
                    53,
                    apdat_.resCom_.seb[0],
                    3, 16);
                    GameView.AddTouch(g, 1, 210 + GameForm.KeyAnimeT / 4 % 3,
                    53,
                    apdat_.resCom_.seb[0],
                    1, 18);
                }

                GameForm.DrawBox(g, 17, 85, 219, 179);


                g.SetColor(159, 189, 255);
                // The highlight is drawn before the rows, at the same band as the touch area of
                // row StatusY.
                g.FillRect(24, 106 + 16 * GameForm.StatusY - 13, 189, 14);

                // 項目名
                g.SetColor(60, 100, 200);
                g.DrawString("過去", 127, 70, 2);
                g.DrawString("必要予算", 212, 70, 4);

                // 項目リスト
                if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_)
                {
                    scrollValue_ = GameForm.FormY;
                    select_ = GameForm.StatusY + scrollValue_;
                }
                for (j = 0; j < 5; j++)
                {
                    // Row j of page StatusX shows list entry StatusX * 5 + j; for example page 2,
                    // row 3 shows entry 13. Rows past ListMax on the last page are left empty.
                    if (GameForm.StatusX * 5 + j < GameForm.ListMax)
                    {
                        // The touch code carries scrollValue_ + j, the FormY-based index refreshed
                        // just above, in the same 131072 | index form as mode 39.
                        GameView.AddTouch(g, 11, 24, 106 + 16 * j - 13, 189, 14, 512 * 256 | scrollValue_ + j, TouchOption.Create(16).Margin(20, 20, 0, 0));
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.ZyugyoName[GameForm.List[GameForm.StatusX * 5 + j]],
                        28, 106 + 16 * j - 12);

                        g.DrawString(LT("<0>回", GameForm.ZyugyoKaisai[GameForm.List[GameForm.StatusX * 5 + j]]), 134, 106 + 16 * j - 12, 4);

                        // 予算
                        if (GameForm.ZyugyoHiyou[GameForm.List[GameForm.StatusX * 5 + j]] <= GameForm.Shikin)
                        {
                            // The cost is black when it is at most Shikin, equal counting as
                            // affordable, and red otherwise.
                            g.SetColor(30, 30, 30);
                        }
                        else {
                            // 赤
                            g.SetColor(255, 30, 30);
                        }

                        g.DrawString(YEN(GameForm.ZyugyoHiyou[GameForm.List[GameForm.StatusX * 5 + j]]), 212, 106 + 16 * j - 12, 4);

                    }
                }

                // 注釈
                if (GameForm.StatusX * 5 + GameForm.StatusY < GameForm.ListMax)
                {
                    g.SetColor(60, 100, 200);

                    // The memo is translated first and then every | becomes a newline, so one
                    // table entry can span the two note lines.
                    g.DrawString(StringUtil.Replace(LT(GameForm.ZyugyoMemo[GameForm.List[GameForm.StatusX * 5 + GameForm.StatusY]]), "|", "\n"),
                    26, 183);

                    // 服装
                    GameForm.DrawHuman(g,
                                        176,
                                        182,
                    0,
                        GameForm.SeifukuKigae[0][GameForm.ZyugyoKigae[GameForm.List[GameForm.StatusX * 5 + GameForm.StatusY]]],
                        6);
                    // ZyugyoKigae of the selected entry picks the column used in both SeifukuKigae
                    // rows, one per figure.
                    GameForm.DrawHuman(g,
                    196,
                    182,
                    35,
                        GameForm.SeifukuKigae[1][GameForm.ZyugyoKigae[GameForm.List[GameForm.StatusX * 5 + GameForm.StatusY]]],
                        6);
                }

            }

            // モード46 … レベルアップ
            if (GameForm.ModeForm == 46)
            {

                GameForm.DrawWindow(g, 220, 170, 11, "施設のﾚﾍﾞﾙｱｯﾌﾟ");

                GameForm.DrawBox(g, 17, 85, 219, 194);

                GameView.AddTouch(g, 12, 219, 86, 3, 106, 4096 * 256, TouchOption.Create(new int[]{1, 1, 0}));


                xx = 0;
                // Same ±15 px shift by KentikuKatati as in mode 42, so the building is placed the
                // same way on both screens.
                if (GameForm.KentikuKatati[GameForm.KentikuIndex] == 1)
                {
                    xx = 15;
                }
                else if (GameForm.KentikuKatati[GameForm.KentikuIndex] == 2)
                {
                    xx = -15;
                }
                GameForm.DrawBillSample(g, 87 + xx, 142, GameForm.KentikuIndex);

                g.SetColor(60, 100, 200);
                // The translated name and the new level are passed as one tab-joined argument for
                // the template's two placeholders.
                g.DrawString(LT("<0>が Lv.<1>になりました", LT(GameForm.KentikuName[GameForm.KentikuIndex]) + "\t" + GameForm.KentikuLevel[GameForm.KentikuIndex])
                , 120, 70, 2);

                // poses is the pose sequence for the two cheering students. 0 means the plain
                // standing figure, and 1 to 4 select frames on the cheer sheet.
                int[] poses = {
                                                            0, 0, 3, 3, 4, 4, 4, 3, 3, 0, 0, 0, 3, 3, 4, 4, 4, 3, 3, 0, 0, 0,
                                                            2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 0
                };
                // The pose index steps every 2 ticks through a 46-step cycle, but the table has
                // only 37 entries, so steps 36 to 45 are clamped to the last entry, pose 0. For
                // example FormTime 10 gives step 5 and pose 4. by is reused here to hold the pose.
                b = GameForm.FormTime / 2 % 46;
                if (b >= poses.Length - 1)
                {
                    b = poses.Length - 1;
                }
                by = poses[b];

                xx_ = 39;
                yy_ = 128;
                // The frames behind the two students alternate every 2 ticks: source x 0 and 19 on
                // the left, frames 6 and 7 (x 114 and 133) on the right.
                g.DrawImage(GameForm.imgYorokobi, xx_ - 2, yy_ - 1,
                19 * (GameForm.FormTime / 2 % 2),
                60, 19, 30);

                xx_ = 181;
                yy_ = 128;
                g.DrawImage(GameForm.imgYorokobi,
                xx_ - 2, yy_ - 1,
                19 * (GameForm.FormTime / 2 % 2 + 6),
                60, 19, 30);

                xx_ = 23;
                yy_ = 132;
                // Pose 0 draws the plain figure; otherwise the left student uses frame pose - 1
                // from the sheet row at y 0 and the right one frame pose + 3 from the row at y 30.
                // For example pose 2 gives source x 19 on the left and 95 on the right.
                if (by == 0)
                {
                    GameForm.DrawHuman(g, xx_, yy_, 0, 0, 3);
                }
                else {
                    g.DrawImage(GameForm.imgYorokobi,
                    xx_ - 2, yy_ - 1,
                    19 * (by - 1),
                    0, 19, 30);
                }

                xx_ = 197;
                yy_ = 132;
                if (by == 0)
                {
                    GameForm.DrawHuman(g, xx_, yy_, 35, 1, 6);
                }
                else {
                    g.DrawImage(GameForm.imgYorokobi,
                    xx_ - 1,
                    yy_ - 1, 19 * (by + 3), 30, 19, 30);
                }

                // The text band opens 2 px per tick from y 164 and stops at 60 px, fully open from
                // FormTime 30; the first line at y 176 shows before the second at y 198.
                b = GameForm.FormTime * 2;
                if (b >= 60)
                {
                    b = 60;
                }

                // FormUnload is set from FormTime 26 on and this block never clears it; once set,
                // the small indicator at (208, 208) blinks in 6-tick phases of KeyAnimeT.
                if (GameForm.FormTime >= 26)
                {
                    GameForm.FormUnload = 1;
                }

                g.SetClip(0, 164, 240, b);

                g.SetColor(30, 30, 30);
                g.DrawString("研究ﾎﾟｲﾝﾄや人への影響が", 120, 176, 2);

                g.SetColor(60, 100, 200);
                if (GameForm.KentikuLevel[GameForm.KentikuIndex] == 5)
                {
                    g.DrawString("最大にﾊﾟﾜｰｱｯﾌﾟしました!!", 120, 198, 2);
                }
                else {
                    g.DrawString("ﾊﾟﾜｰｱｯﾌﾟしました!!", 120, 198, 2);
                }
                g.ClearClip();

                if (GameForm.FormUnload == 1)
                {
                    if ((GameForm.KeyAnimeT / 6 % 2) == 0)
                    {
                        g.DrawImage(GameForm.imgMain, 208, 208, 60, 0, 6, 3);
                    }
                }
                // This touch is registered on every draw of this screen, whether or not FormUnload
                // is set.
                GameView.AddTouch(2);
            }
        }
    }
}
