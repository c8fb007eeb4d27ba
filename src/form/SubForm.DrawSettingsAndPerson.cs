/*
 * Draws one frame of a sub-form, picked by GameForm.ModeForm. Mode 8 is a five-entry menu, mode 9
 * is the settings window, and mode 10 is a detail page for the entry that GameForm.StatusX selects
 * from GameForm.SeitoList. Drawing and input are bound together: almost every visible control is
 * paired with a surface.GameView.AddTouch call that registers its hit area in the same frame, so a
 * geometry change must be made in both places. Most data is read from static GameForm fields, but
 * the method also writes state back: HumanIndex, ZyuminIndex, FriendList, FormTime2, imgEvent[1],
 * select_, scrollValue_ and errorFunc_.
 */
using kairo.unity.ui;
using kairo.unity.surface;

namespace form { 
    public partial class SubForm: MyFormBase {
        /// <summary>
        /// Called once per frame. The three mode tests are separate ifs, but ModeForm holds one
        /// value, so at most one branch draws. The font is captured before any branch so that the
        /// heart rows can restore it after switching to a smaller font.
        /// </summary>
        void DrawSettingsAndPerson(Graphics g) {
            Font oldFont = g.GetFont();
            // The menu highlights the row given by GameForm.StatusY and is placed at
            // TSubMenuX/TSubMenuY.
            if (GameForm.ModeForm == 8) {
                string[] str_ = new string[]{"生徒一覧", "教員一覧", "施設一覧", "卒業進路", "ｽﾎﾟｯﾄ辞典"};
                DrawMenu(g, str_, TSubMenuX, TSubMenuY, GameForm.StatusY);
            }
            if (GameForm.ModeForm == 9) {
                // errorFunc_ is overwritten with checkpoint values as drawing proceeds, so its
                // value shows the last stage reached. 20999 is stored only after the whole
                // settings window has been drawn.
                errorFunc_ = 20900;
                GameForm.DrawWindow(g, 210, 217, 0, "設定変更");
                GameForm.DrawBox(g, 21, 38, 219, 188);
                errorFunc_ = 20902;
                // Layout is read through the WNDRET_BOX_* index constants rather than fixed
                // positions, so the row geometry follows whichever slots of this literal array
                // those constants select.
                int[] boxInfo = new int[]{43, 225, 213, 15, 200, 200, 39, 221, 188, 19};
                // x_ is the label column. bx_, 65 px to its right, is the left edge of the value
                // area and rx_ is its right edge. Every value control of a row lies between bx_
                // and rx_.
                int x_ = boxInfo[WNDRET_BOX_LEFT]+10;
                int y_ = boxInfo[WNDRET_BOX_TOP]+10;
                int bx_ = x_+65;
                int rx_ = boxInfo[WNDRET_BOX_RIGHT]-15;
                // Each of the six rows is indexed by a CONFIG_* constant, and y_ moves down 24 px
                // per drawn row.
                for (int i = 0; i < 6; ++i) {
                    // The currency row is dropped unless the language code is ja-JP or en-US.
                    // Because continue also skips the y_ += 24 step, the rows after it move up one
                    // slot and their touch regions move with them.
                    if (kairo.unity.util.Language.GetLanguageCode() != "ja-JP" && 
                        kairo.unity.util.Language.GetLanguageCode() != "en-US" && i == CONFIG_CURRENCY) {
                        continue;
                    }
                    // itw is the label highlight width: 36 by default, 54 for the volume rows, 48
                    // for currency and orientation. It is used only when Jp() is true; otherwise
                    // the highlight is a fixed 56 px.
                    int itw = 36;
                    if (i == CONFIG_BGM || i == CONFIG_SE) {
                        itw = 54;
                    } else {
                        if (i == CONFIG_CURRENCY || i == CONFIG_ORIENTATION) {
                            itw = 48;
                        }
                    }
                    // Only the row equal to select_ gets the blue label highlight. It is drawn
                    // before the text so that the text sits on top.
                    if (select_ == i) {
                        g.SetColor(159, 189, 255);
                        if (Jp()) {
                            g.FillRect(x_-1, y_-1, itw+2, 14);
                        } else {
                            g.FillRect(x_-1, y_-1, 56, 14);
                        }
                    }
                    // The row-wide touch starts at x -120 with width 120+x2_, so it reaches from
                    // off-screen left to x2_ (30 px right of the label). Its value ORs the row
                    // index into a shared base, e.g. row 3 gives 131072|3 = 131075, so the row can
                    // be recovered from the low bits.
                    int x2_ = x_+30;
                    surface.GameView.AddTouch(g, 6, -120, y_-6, 120+x2_, 24,
                        131072|i);
                    g.SetColor(30, 30, 30);
                    g.DrawString(CONFIG_NAMES[i], x_, y_);
                    // selQuality is the row's current stored value, looked up by that row's key in
                    // CONFIG_VALUES with 0 as the second argument.
                    int selQuality = GetTouchValue(CONFIG_VALUES[i], 0);
                    // Reversed rows swap 0 and 1 with (v+1)%2, so the on-screen order is the
                    // opposite of the stored order. Taps on these rows store the swapped index
                    // (below) to match.
                    if (CONFIG_VALUE_REVERSE[i]) {
                        selQuality = (selQuality+1)%2;
                    }
                    // The volume rows show a number instead of choices. They get three touch
                    // regions: one from x2_ up to bx_+20, one starting at rx_-20, and a drag track
                    // between them. The end regions share the row value and differ only in their
                    // extended value.
                    if (i == CONFIG_BGM || i == CONFIG_SE) {
                        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        // The value is printed just left of bx_ as a long.
                        g.DrawString((long) selQuality, bx_-12, y_, 4);
                        surface.GameView.AddTouch(
                            g, 
                            21, x2_, y_-6, 
                            bx_+20-x2_, 24, 131072|i, 
                            TouchOption.Create().ExtendValues(65552));
                        surface.GameView.AddTouch(
                            g, 
                            20, rx_-20, y_-6, 
                            240, 24, 131072|i, 
                            TouchOption.Create().ExtendValues(65554));
                        // The drag track spans bx_+25 to rx_-25 (width rx_-bx_-50). It uses the
                        // row's CONFIG_VALUES key as its touch value, so dragging writes the
                        // setting directly. Its origin is shifted by g.GetOriginX/Y so that the
                        // drag area matches the absolute screen position, whatever translation g
                        // currently has.
                        surface.GameView.AddTouch(
                            g, 
                            19, bx_+25, y_-6, rx_-bx_-50, 24, CONFIG_VALUES[i], 
                            TouchOption.Drag(g.GetOriginX() + bx_+25, g.GetOriginY(),
                                             rx_-bx_-50, 0, 6, 0)
                            .Flag(4).ExtendValues(131072|i));
                    } else {
                        // Choice rows lay out each entry of CONFIG_VALUE_NAMES[i] in an evenly
                        // divided slot between bx_ and rx_. b_[0] and b_[1] are the slot edges,
                        // and b_[0]+(b_[1]-b_[0])/2 is the slot centre used for the highlight, the
                        // text and the touch.
                        for (int j = 0; j < CONFIG_VALUE_NAMES[i].Length; ++j) {
                            int[] b_ = apdat_.GetEvenlyDivisionArea(bx_, rx_, 2, j, 2);
                            bool sel = false;
                            // Orientation is not stored as a choice index. The first choice means
                            // the stored value -1, and the second choice is selected for any other
                            // value, which is the current app orientation.
                            if (i == CONFIG_ORIENTATION) {
                                if (j == 0 && selQuality == -1) {
                                    sel = true;
                                }
                                if (j == 1 && selQuality != -1) {
                                    sel = true;
                                }
                            } else {
                                if (selQuality == j) {
                                    sel = true;
                                }
                            }
                            // The selection highlight is 54 px wide and roughly centred on the
                            // slot: it starts 27 px left of the centre.
                            if (sel) {
                                g.SetColor(159, 189, 255);
                                g.FillRect(
                                    b_[0]+(b_[1]-b_[0])/2-26-1, y_-1, 54, 14);
                            }
                            g.SetColor(30, 30, 30);
                            if (i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[11] == 0) {
                                g.SetColor(128, 128, 128);
                            }
                            if (i == CONFIG_ORIENTATION && kairo.common.cfg.Config.TRIAL_VERSION && j == 0) {
                                g.SetColor(128, 128, 128);
                            }
                            g.DrawString(CONFIG_VALUE_NAMES[i][j], b_[0]+(b_[1]-b_[0])/2, y_, 2);
                            // ev is the value a tap on choice j stores. It is built to mirror the
                            // selection test above, so tapping a choice makes that same choice
                            // appear selected next frame.
                            int ev;
                            if (i == CONFIG_ORIENTATION) {
                                if (j == 0) {
                                    ev = -1;
                                } else {
                                    ev = app_.GetOrientation();
                                }
                                if (i == CONFIG_ORIENTATION && j == 0 && kairo.common.cfg.Config.TRIAL_VERSION) {
                                    ev = app_.GetOrientation();
                                }
                            } else {
                                ev = j;
                                if (CONFIG_VALUE_REVERSE[i]) {
                                    ev = (ev+1)%2;
                                }
                                if (i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[11] == 0) {
                                    ev = 0;
                                }
                            }
                            // The first choice's region starts at x2_ and ends 2 px past its slot,
                            // so it also covers the gap after the label. Later choices start 2 px
                            // before their slot and are 240 px wide, so they extend past the right
                            // edge of the window.
                            if (j == 0) {
                                surface.GameView.AddTouch(
                                    g, 6, x2_, y_-6, 
                                    b_[1]+2-x2_, 24,
                                    Tv(CONFIG_VALUES[i], ev), 
                                    TouchOption.Create().ExtendValues(131072|i));
                            } else {
                                surface.GameView.AddTouch(
                                    g, 6, b_[0]-2, y_-6, 
                                    240, 24,
                                    Tv(CONFIG_VALUES[i], ev), 
                                    TouchOption.Create().ExtendValues(131072|i));
                            }
                        }
                        // The arrow markers at both ends move outward by loopCounter_%20/5, a 0..3
                        // px offset that repeats every 20 frames.
                        apdat_.resCom_.DrawSeb(g, bx_-7-loopCounter_%20/5, y_+4, 0, 3);
                        apdat_.resCom_.DrawSeb(g, rx_+loopCounter_%20/5, y_+4, 0, 1);
                    }
                    y_ += 24;
                }
                // The help text goes at the footer position of the box and depends only on
                // select_, not on which row is under a touch.
                y_ = GetBoxFooterY(boxInfo[WNDRET_BOX_BOTTOM]);
                if (select_ == CONFIG_QUALITY) {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("速度優先にすると一部の演出や", boxInfo[WNDRET_BOX_LEFT]+15, y_, 
                                 17);
                    g.DrawString("表示が削除されます", boxInfo[WNDRET_BOX_LEFT]+15, y_+18, 
                                 17);
                } else if (select_ == CONFIG_SPEED) {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("ゲームの動作速度を変更します", boxInfo[WNDRET_BOX_LEFT]+15, y_, 
                                 17);
                    g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
                    // The second speed line is red and, unlike the other help lines, is drawn
                    // without the trailing anchor argument.
                    g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます", boxInfo[WNDRET_BOX_LEFT]+15, y_+18);
                } else if (select_ == CONFIG_BGM || select_ == CONFIG_SE) {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("ゲーム中のボリュームを", boxInfo[WNDRET_BOX_LEFT]+15, y_, 
                                 17);
                    g.DrawString("設定します", boxInfo[WNDRET_BOX_LEFT]+15, y_+18, 
                                 17);
                } else if (select_ == CONFIG_CURRENCY) {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("お金の表記を変更できます", boxInfo[WNDRET_BOX_LEFT]+15, y_, 
                                 17);
                    // The doubled backslash is a C# escape, so a single backslash is drawn before
                    // 100.
                    g.DrawString("\\100 = $1というレートです", boxInfo[WNDRET_BOX_LEFT]+15, y_+18, 
                                 17);
                } else if (select_ == CONFIG_ORIENTATION) {
                    // In a trial build the orientation help is replaced by a red two-line notice.
                    if (kairo.common.cfg.Config.TRIAL_VERSION) {
                        g.SetColor(Graphics.GetColorOfRGB(255, 30, 30));
                        g.DrawString("横画面モードは", boxInfo[WNDRET_BOX_LEFT]+15, y_, 
                                     17);
                        g.DrawString("正式版でご利用頂けます!!", boxInfo[WNDRET_BOX_LEFT]+15, y_+18, 
                                     17);
                    } else {
                        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        g.DrawString("本体の向きに合わせて", boxInfo[WNDRET_BOX_LEFT]+15,
                                     y_, 17);
                        g.DrawString("画面を回転するか設定します",
                                     boxInfo[WNDRET_BOX_LEFT]+15, y_+18, 17);
                    }
                }
                // Final checkpoint, stored only after all settings rows and help text were drawn.
                errorFunc_ = 20999;
            }
            if (GameForm.ModeForm == 10) {
                // StatusX picks the entry of SeitoList, and the ZyuminIndex used by the lookups
                // below is derived from it through HumanZyumin. StatusX must be a valid index into
                // SeitoList, which has SeitoListMax entries as the title counters show.
                GameForm.HumanIndex = GameForm.SeitoList[GameForm.StatusX];
                GameForm.ZyuminIndex = GameForm.HumanZyumin[GameForm.HumanIndex];
                // Page 0 shows a student. Its FormY pages are a summary (0), details (1) and
                // friend lists (2 and up).
                if (GameForm.FormPageNow == 0) { // 生徒
                    // FriendList is rebuilt from scratch every frame. It holds every other enabled
                    // human whose HumanFriend value from HumanIndex is positive, so it has no
                    // duplicates and never contains HumanIndex itself.
                    GameForm.FriendListMax = 0;
                    int ai;
                    for (ai = 0; ai < GameForm.HumanMax; ++ai) {
                        if (GameForm.HumanIndex != ai && GameForm.HumanEnabled[ai] > 0 && GameForm.HumanFriend[(int) GameForm.HumanIndex][ai] > 0) {
                            GameForm.FriendList[GameForm.FriendListMax++] = (short) ai;
                        }
                    }
                    // Insertion sort into descending friendship. Elements swap only when strictly
                    // greater, so ties keep their scan order. Example: values [3, 10, 5] become
                    // [10, 5, 3].
                    ai = 0;
                    while (ai < GameForm.FriendListMax) {
                        int ci = ai;
                        while (ci > 0) {
                            if (GameForm.HumanFriend[(int) GameForm.HumanIndex][GameForm.FriendList[ci]] > GameForm.HumanFriend[(int) GameForm.HumanIndex][GameForm.FriendList[ci - 1]]) {
                                int ei = GameForm.FriendList[ci - 1];
                                GameForm.FriendList[ci - 1] = GameForm.FriendList[ci];
                                GameForm.FriendList[ci] = (short) ei;
                            } else {
                                break;
                            }
                            --ci;
                        }
                        ++ai;
                    }
                    // select_ and scrollValue_ are resynced so that scrollValue_ equals FormY and
                    // select_ equals StatusY+FormY whenever either has drifted.
                    if (GameForm.StatusY != select_-scrollValue_ || GameForm.FormY != scrollValue_) {
                        scrollValue_ = GameForm.FormY;
                        select_ = GameForm.StatusY+scrollValue_;
                    }
                    // This scroll region is registered before the FormX branches. Each branch then
                    // registers another region at the same x/y, 107 px tall, whose first option
                    // entry is the page count for that view.
                    surface.GameView.AddTouch(g, 12, 219, 86, 3, 91,
                                              262144,
                                              TouchOption.Create(new int[]{GameForm.ListMax, 5, 131072}).Flag(4));
                    // FormX chooses the context of the page, which sets the window title, the
                    // extra controls and the footer action below.
                    if (GameForm.FormX == 0) {
                        // With two or more entries, the title shows "k/n" from StatusX+1 and
                        // SeitoListMax, and two arrow touch areas are added. Their x moves by
                        // KeyAnimeT/4%3 (0..2 px), and the values 16 and 18 tell the left and
                        // right arrows apart.
                        if (GameForm.SeitoListMax >= 2) {
                            GameForm.DrawWindow(g, 220, 170, 11, 
                                                MyFormBase.LT("生徒の情報")+" "+(GameForm.StatusX+1)+"/"+GameForm.SeitoListMax);
                            surface.GameView.AddTouch(g, 1, 
                                24-GameForm.KeyAnimeT/4%3, 53,
                                apdat_.resCom_.seb[0], 3,
                                16);
                            surface.GameView.AddTouch(g, 1, 
                                212+GameForm.KeyAnimeT/4%3, 53,
                                apdat_.resCom_.seb[0], 1,
                                18);
                        } else {
                            GameForm.DrawWindow(g, 220, 170, 11, 
                                                "生徒の情報");
                        }
                        // Page count is 2+((FriendListMax-1)/6+1): two fixed pages plus the friend
                        // pages. Example: 7 friends gives 6/6+1 = 2, so 4 pages. With 0 friends,
                        // C# truncates -1/6 to 0, so 3 pages remain.
                        surface.GameView.AddTouch(
                            g, 12, 219, 86, 3, 107,
                            262144,
                            TouchOption.Create(
                                new int[]{2+((GameForm.FriendListMax-1)/6+1), 1, 
                                          131072}));
                    } else if (GameForm.FormX == 1) {
                        GameForm.DrawWindow(g, 220, 170, 11, 
                                            "転校生の情報");
                        // This view draws its scrollbar directly and registers a one-page region,
                        // so only the summary page is reachable.
                        GameForm.DrawScrollBarY(g, 219, 86, 107, 1, 0, 1);
                        surface.GameView.AddTouch(
                            g, 12, 219, 86, 3, 107,
                            262144,
                            TouchOption.Create(
                                new int[]{1, 1, 
                                          131072}));
                        surface.GameView.AddTouch(2);
                    } else if (GameForm.FormX == 2) {
                        if (GameForm.SeitoListMax >= 2) {
                            GameForm.DrawWindow(g, 220, 170, 11, 
                                                MyFormBase.LT("姉妹校に留学")+" "+(GameForm.StatusX+1)+"/"+GameForm.SeitoListMax);
                            // This view draws the arrow images itself at x 30 and 206, before
                            // adding touch areas at the same positions.
                            g.DrawImage(GameForm.imgMain, 30-GameForm.KeyAnimeT/4%3, 50, 20, 0, 4, 8);
                            g.DrawImage(GameForm.imgMain, 206+GameForm.KeyAnimeT/4%3, 50, 16, 0, 4, 8);
                            surface.GameView.AddTouch(g, 1, 
                                30-GameForm.KeyAnimeT/4%3, 53,
                                apdat_.resCom_.seb[0], 3,
                                16);
                            surface.GameView.AddTouch(g, 1, 
                                206+GameForm.KeyAnimeT/4%3, 53,
                                apdat_.resCom_.seb[0], 1,
                                18);
                        } else {
                            GameForm.DrawWindow(g, 220, 170, 11, 
                                                "姉妹校に留学");
                        }
                        surface.GameView.AddTouch(
                            g, 12, 219, 86, 3, 107,
                            262144,
                            TouchOption.Create(
                                new int[]{2+((GameForm.FriendListMax-1)/6+1), 1, 
                                          131072}));
                    } else if (GameForm.FormX == 3) {
                        if (GameForm.SeitoListMax >= 2) {
                            GameForm.DrawWindow(g, 220, 170, 11, 
                                                MyFormBase.LT("<0>委員長", MyFormBase.LT(GameForm.ZyugyoName[GameForm.ZyugyoIndex]))+" "+(GameForm.StatusX+1)+"/"+GameForm.SeitoListMax);
                            surface.GameView.AddTouch(g, 1, 
                                24-GameForm.KeyAnimeT/4%3, 53,
                                apdat_.resCom_.seb[0], 3,
                                16);
                            surface.GameView.AddTouch(g, 1, 
                                212+GameForm.KeyAnimeT/4%3, 53,
                                apdat_.resCom_.seb[0], 1,
                                18);
                        } else {
                            GameForm.DrawWindow(g, 220, 170, 11, 
                                                MyFormBase.LT("<0>委員長", MyFormBase.LT(GameForm.ZyugyoName[GameForm.ZyugyoIndex])));
                        }
                        surface.GameView.AddTouch(
                            g, 12, 219, 86, 3, 107,
                            262144,
                            TouchOption.Create(
                                new int[]{2+((GameForm.FriendListMax-1)/6+1), 1, 
                                          131072}));
                    } else if (GameForm.FormX == 4) {
                        if (GameForm.SeitoListMax >= 2) {
                            GameForm.DrawWindow(g, 220, 170, 11, 
                                                MyFormBase.LT("課題に挑戦")+" "+(GameForm.StatusX+1)+"/"+GameForm.SeitoListMax);
                            surface.GameView.AddTouch(g, 1, 
                                                      24-GameForm.KeyAnimeT/4%3, 53,
                                                      apdat_.resCom_.seb[0], 3,
                                16);
                            surface.GameView.AddTouch(g, 1, 
                                                      212+GameForm.KeyAnimeT/4%3, 53,
                                                      apdat_.resCom_.seb[0], 1,
                                18);
                        } else {
                            GameForm.DrawWindow(g, 220, 170, 11, 
                                                "課題に挑戦");
                        }
                        surface.GameView.AddTouch(
                            g, 12, 219, 86, 3, 107,
                            262144,
                            TouchOption.Create(
                                new int[]{2+((GameForm.FriendListMax-1)/6+1), 1, 
                                          131072}));
                    } else if (GameForm.FormX == 5) {
                        if (GameForm.SeitoListMax >= 2) {
                            GameForm.DrawWindow(g, 220, 170, 11, 
                                                MyFormBase.LT("誰に告白しますか")+" "+(GameForm.StatusX+1)+"/"+GameForm.SeitoListMax);
                            surface.GameView.AddTouch(g, 1, 
                                24-GameForm.KeyAnimeT/4%3, 53,
                                apdat_.resCom_.seb[0], 3,
                                16);
                            surface.GameView.AddTouch(g, 1, 
                                212+GameForm.KeyAnimeT/4%3, 53,
                                apdat_.resCom_.seb[0], 1,
                                18);
                        } else {
                            GameForm.DrawWindow(g, 220, 170, 11, 
                                                "誰に告白しますか");
                        }
                        surface.GameView.AddTouch(
                            g, 12, 219, 86, 3, 107,
                            262144,
                            TouchOption.Create(
                                new int[]{2+((GameForm.FriendListMax-1)/6+1), 1, 
                                          131072}));
                    }
                    // The content box is drawn after the title so that the page contents below
                    // appear on top of it.
                    GameForm.DrawBox(g, 17, 85, 219, 195);
                    int rateFuki = 0;
                    // The predicted-rate bar appears only in FormX 4 on FormY pages 0 and 1.
                    // rateFuki keeps the balloon id for the tier, and page 0 later shows that
                    // balloon.
                    if (GameForm.FormY <= 1 && GameForm.FormX == 4) {
                        g.SetColor(30, 30, 30);
                        g.DrawString("予想成功率", 34, 198);
                        // n1 is used as a percentage. It picks one of three tiers (80 and above,
                        // 20 and below, or between), and the same tier also decides the icon and
                        // DrawYen arguments.
                        int n1 = GameForm.CallHumanKadaiPer(GameForm.HumanIndex, GameForm.KadaiIndex);
                        if (n1 >= 80) {
                            rateFuki = 49;
                        } else {
                            if (n1 <= 20) {
                                rateFuki = 106;
                            } else {
                                rateFuki = 32;
                            }
                        }
                        // A 61 px track plus a 1 px cap, then a fill of n1*61/100 px. Example: n1
                        // = 80 gives 4880/100 = 48 px.
                        g.DrawImage(GameForm.imgMain, 106, 203, 0, 115, 61, 5);
                        g.DrawImage(GameForm.imgMain, 167, 203, 0, 115, 1, 5);
                        g.DrawImage(GameForm.imgMain, 106, 203, 0, 120, n1*61/100, 5);
                        if (n1 >= 80) {
                            GameForm.DrawYen(g, 194, 200, n1, 0, 1, 0);
                            g.DrawImage(GameForm.imgMain, 195, 201, 213, 113, 9, 9);
                        } else {
                            if (n1 <= 20) {
                                // The low tier passes -n1 instead of n1, and the high and low
                                // tiers pass 0 as the last argument instead of 1.
                                GameForm.DrawYen(g, 194, 200, -n1, 0, 1, 0);
                                g.DrawImage(GameForm.imgMain, 195, 201, 222, 113, 9, 9);
                            } else {
                                GameForm.DrawYen(g, 194, 200, n1, 0, 1, 1);
                                g.DrawImage(GameForm.imgMain, 195, 201, 231, 113, 9, 9);
                            }
                        }
                    }
                    g.SetColor(30, 30, 30);
                    // FormY 0 is the summary page: home picture, animated figure, stats and the
                    // context footer.
                    if (GameForm.FormY == 0) {
                        // imgEvent[1] is overwritten with the home picture chosen through
                        // DreamHomeGraph for ZyuminZikkaDream. Any other user of that slot sees
                        // this image afterwards.
                        GameForm.imgEvent[1] = apdat_.resHome_.img[GameForm.DreamHomeGraph[GameForm.ZyuminZikkaDream[GameForm.ZyuminIndex]]];
                        // The clip keeps the picture from drawing above y 93, over the header. It
                        // must be cleared right away, or every later draw in the frame would be
                        // clipped too.
                        g.SetClip(0, 93, 240, 147);
                        g.DrawImage(GameForm.imgEvent[1], 
                                    66-GameForm.imgEvent[1].GetWidth()/2, 
                                    161-GameForm.imgEvent[1].GetHeight(), 
                                    0, 0, GameForm.imgEvent[1].GetWidth(),
                                    GameForm.imgEvent[1].GetHeight());
                        g.ClearClip();
                        // FormTime2 counts 1..80 and then wraps to 0 (81 resets it). n1 is capped
                        // at 20, so the figure moves for 20 frames and then holds. Example: n1 =
                        // 20 puts the figure at x 58-10 = 48, y 133+5 = 138.
                        ++GameForm.FormTime2;
                        if (GameForm.FormTime2 > 80) {
                            GameForm.FormTime2 = 0;
                        }
                        int n1 = GameForm.FormTime2;
                        if (n1 > 20) {
                            n1 = 20;
                        }
                        if (GameForm.FormX == 1) {
                            GameForm.DrawFuki(g, 58-n1/2+8, 126+n1/4-20, 13);
                        } else {
                            if (GameForm.HumanData[GameForm.HumanIndex][1] > 0) {
                                GameForm.DrawFuki(g, 58-n1/2+8, 126+n1/4-20, 165);
                            }
                        }
                        GameForm.DrawHuman(g, 58-n1/2, 133+n1/4, GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex), 
                                           6+GameForm.WalkAnime[GameForm.KeyAnimeT/6%4], 
                                           GameForm.HumanFireNow[GameForm.HumanIndex]);
                        // partner ends up as the highest-index enabled human whose friendship from
                        // HumanIndex is at least 100. It is drawn 16 px right of the student with
                        // a heart and moves with the same n1 offset.
                        int partner = -1;
                        for (ai = 0; ai < GameForm.HumanMax; ++ai) {
                            if (GameForm.HumanIndex != ai && GameForm.HumanEnabled[ai] > 0 && GameForm.HumanFriend[(int) GameForm.HumanIndex][ai] >= 100) {
                                partner = ai;
                            }
                        }
                        if (partner >= 0) {
                            GameForm.DrawHuman(g, 74-n1/2, 133+n1/4, GameForm.HumanFace[partner], GameForm.HumanBody(partner), 
                                               6+GameForm.WalkAnime[GameForm.KeyAnimeT/6%4], 
                                               GameForm.HumanFireNow[partner]);
                            g.DrawImage(GameForm.imgHeart, 77-n1/2, 121+n1/4, 1, 16, 
                                11, 10
                            );
                        }
                        // The item button and its touch area appear only for FormX 0 and 2.
                        if (GameForm.FormX == 1 || GameForm.FormX == 3 || GameForm.FormX == 4 || GameForm.FormX == 5) {
                        } else {
                            g.SetColor(159, 189, 255);
                            g.FillRect(70, 197, 100, 14);
                            surface.GameView.AddTouch(g, 3, 70, 199, 136, 14,
                                131072);
                            g.SetColor(30, 30, 30);
                            g.DrawString("アイテムを使用", 120, 198, 2);
                        }
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]], 64, 70, 2);
                        g.DrawString(MyFormBase.LT("ﾀｲﾌﾟ <0>", MyFormBase.LT(GameForm.TypeName[GameForm.ZyuminType[GameForm.HumanZyumin[GameForm.HumanIndex]]])), 170, 70, 2);
                        // HumanClass is split by decimal digits: tens digit plus one is printed as
                        // the grade, and a last digit of 0 takes the red 無所属 path. Example: 20
                        // prints grade 3 in red.
                        if (GameForm.HumanClass[GameForm.HumanIndex] % 10 == 0) {
                            g.SetColor(255, 30, 30);
                            g.DrawString(MyFormBase.LT("<0>年 無所属", (long) (GameForm.HumanClass[GameForm.HumanIndex]/10+1)), 212, 70, 4);
                        } else {
                            int classX = 28;
                            int classY = 92;
                            // Digits come from the imgNum sheet at 8 px steps (source x
                            // 9+8*digit). The grade digit sits at x 28, a separator image at 35,
                            // and the last digit at 44.
                            g.DrawImage(GameForm.imgNum, classX, classY, 9+8*(GameForm.HumanClass[GameForm.HumanIndex]/10+1), 12, 8, 10);
                            g.DrawImage(GameForm.imgNum, classX+7, classY+3, 100, 15, 8, 5);
                            g.DrawImage(GameForm.imgNum, classX+16, classY, 9+8*(GameForm.HumanClass[GameForm.HumanIndex]%10), 12, 8, 10);
                        }
                        // Four stat rows 16 px apart. Rows 0..2 draw ZyuminParaNow2 numbers, and
                        // row 3 draws ZyuminTaido as text. Each row has a 16 px icon from
                        // imgDataIcon.
                        for (ai = 0; ai < 4; ++ai) {
                            g.SetColor(60, 100, 200);
                            g.DrawString(LF("11,,+1"), GameForm.SeikakuName[ai]+"", 
                                         140, 111+16*ai-12);
                            if (ai == 3) {
                                g.SetColor(30, 30, 30);
                                g.DrawString(LF("11,+2,+1"), GameForm.ZyuminTaido(GameForm.ZyuminIndex), 202, 111+16*ai-12, 4);
                            } else {
                                GameForm.DrawYen(
                                    g, 202, 101+16*ai, 
                                    GameForm.ZyuminParaNow2(GameForm.ZyuminIndex, ai), 0, 1, 
                                    1
                                );
                            }
                            g.DrawImage(GameForm.imgDataIcon, 120, 
                                111+16*ai-14,
                                16*ai, 0, 16, 16);
                        }
                        // The career block appears only for FormX 0 and 2.
                        if (GameForm.FormX != 1 && GameForm.FormX != 3 && GameForm.FormX != 4 && GameForm.FormX != 5) {
                            g.SetColor(60, 100, 200);
                            // A nonzero HumanGokakuDream takes the 確定済 line. Otherwise a
                            // DreamPoint of 0 for the wished path prints the no-wish line, and
                            // anything else draws the path with its rate bar.
                            if (GameForm.HumanGokakuDream[GameForm.HumanIndex] == 0) {
                                if (GameForm.DreamPoint[GameForm.HumanDream[GameForm.HumanIndex]] == 0) {
                                    g.SetColor(30, 30, 30);
                                    g.DrawString("希望進路なし", 120, 176, 2);
                                } else {
                                    g.SetColor(60, 100, 200);
                                    g.DrawString("志望", 28, 176);
                                    g.SetColor(30, 30, 30);
                                    g.DrawString(GameForm.DreamName[GameForm.HumanDream[GameForm.HumanIndex]], 76, 176);
                                    // Same bar layout as the task rate, moved to y 176. Here the
                                    // low tier starts below 30 instead of at 20 or less.
                                    n1 = GameForm.CallHumanDreamPer(GameForm.HumanIndex, GameForm.HumanDream[GameForm.HumanIndex], 0);
                                    g.DrawImage(GameForm.imgMain, 144, 176, 0, 115, 61, 5);
                                    g.DrawImage(GameForm.imgMain, 205, 176, 0, 115, 1, 5);
                                    g.DrawImage(GameForm.imgMain, 144, 176, 0, 120, n1*61/100, 5);
                                    if (n1 >= 80) {
                                        GameForm.DrawYen(g, 196, 180, n1, 0, 1, 0);
                                        g.DrawImage(GameForm.imgMain, 197, 180, 213, 113, 9, 9);
                                    } else {
                                        if (n1 < 30) {
                                            GameForm.DrawYen(g, 196, 180, -n1, 0, 1, 0);
                                            g.DrawImage(GameForm.imgMain, 197, 180, 222, 113, 9, 9);
                                        } else {
                                            GameForm.DrawYen(g, 196, 180, n1, 0, 1, 1);
                                            g.DrawImage(GameForm.imgMain, 197, 180, 231, 113, 9, 9);
                                        }
                                    }
                                }
                            } else {
                                g.SetColor(60, 100, 200);
                                g.DrawString(MyFormBase.LT("進路は <0>に確定済", MyFormBase.LT(GameForm.DreamName[GameForm.HumanDream[GameForm.HumanIndex]])), 120, 176, 2);
                            }
                        }
                        // Footer per FormX: 0 has none, 1 prints home and income, and 2, 3 and 5
                        // get a highlighted confirm button at 118,167 with a moving arrow.
                        if (GameForm.FormX == 0) {
                        } else if (GameForm.FormX == 1) {
                            g.SetColor(60, 100, 200);
                            g.DrawString("実家", 28, 177);
                            g.DrawString(LF("11,,-11"), "年収", 124, 177);
                            g.SetColor(30, 30, 30);
                            g.DrawString(GameForm.DreamName[GameForm.ZyuminZikkaDream[GameForm.ZyuminIndex]], 58, 177);
                            g.DrawString(MyFormBase.YEN("万円", (long) GameForm.DreamNenpo[GameForm.ZyuminZikkaDream[GameForm.ZyuminIndex]]), 208, 177, 4);
                            g.SetColor(60, 100, 200);
                            g.DrawString(MyFormBase.LT("生徒数が <0>人になりました", ((long) GameForm.SchoolHumanMax[0])), 120, 198, 2);
                        } else if (GameForm.FormX == 2) {
                            g.SetColor(159, 189, 255);
                            g.FillRect(118, 167, 88, 14);
                            surface.GameView.AddTouch(g, 3, 118, 167, 88, 14,
                                                      131072);
                            g.DrawImage(GameForm.imgMain, 203+GameForm.KeyAnimeT/6%3, 171, 66, 0, 16, 10);
                            g.SetColor(30, 30, 30);
                            g.DrawString("送り出します", 126, 168);
                        } else if (GameForm.FormX == 3) {
                            g.SetColor(159, 189, 255);
                            g.FillRect(118, 167, 88, 14);
                            surface.GameView.AddTouch(g, 3, 118, 167, 88, 14,
                                                      131072);
                            g.DrawImage(GameForm.imgMain, 203+GameForm.KeyAnimeT/6%3, 171, 66, 0, 16, 10);
                            g.SetColor(30, 30, 30);
                            g.DrawString("委員長に選出", 162, 168, 2);
                        } else if (GameForm.FormX == 4) {
                            g.SetColor(159, 189, 255);
                            g.FillRect(34, 175, 172, 14);
                            surface.GameView.AddTouch(g, 3, 49, 175, 142, 14,
                                131072);
                            g.SetColor(30, 30, 30);
                            // Cost is KadaiUpGessya[k][0] scaled by 100+(level-1)*50 percent.
                            // Example: 1000 at level 3 gives 1000*200/100 = 2000. Integer division
                            // truncates, e.g. 333 at level 2 gives 499.
                            string userstr = MyFormBase.LT("<0> で挑戦します", 
                                MyFormBase.YEN(GameForm.KadaiUpGessya[
                                    GameForm.KadaiIndex
                                ][0]*(100+(GameForm.KadaiLevelNow[GameForm.KadaiIndex]-1)*50)/100));
                            g.DrawString(userstr, 120, 176, 2);
                        } else if (GameForm.FormX == 5) {
                            g.SetColor(159, 189, 255);
                            g.FillRect(118, 167, 88, 14);
                            surface.GameView.AddTouch(g, 3, 118, 167, 88, 14,
                                131072);
                            g.DrawImage(GameForm.imgMain, 203+GameForm.KeyAnimeT/6%3, 171, 66, 0, 16, 10);
                            g.SetColor(30, 30, 30);
                            g.DrawString("この人に告白", 162, 168, 2);
                            g.SetColor(60, 100, 200);
                            g.DrawString(MyFormBase.LT("<0>の告白相手", GameForm.Seibetu(GameForm.HumanZyumin[GameForm.ItemHuman])), 120, 198, 2);
                        }
                        // A negative HumanStatus replaces the rate balloon with one chosen by
                        // GakuenSeason (10, 11, 12, or 73 for anything else). Otherwise the rate
                        // balloon is shown only when set, which happens only in FormX 4.
                        if (GameForm.HumanStatus[GameForm.HumanIndex] < 0) {
                            if (GameForm.GakuenSeason == 10) {
                                GameForm.DrawFuki(g, 64, 92, 75);
                            } else {
                                if (GameForm.GakuenSeason == 11) {
                                    GameForm.DrawFuki(g, 64, 92, 76);
                                } else {
                                    if (GameForm.GakuenSeason == 12) {
                                        GameForm.DrawFuki(g, 64, 92, 77);
                                    } else {
                                        GameForm.DrawFuki(g, 64, 92, 73);
                                    }
                                }
                            }
                        } else {
                            if (rateFuki > 0) {
                                // n2 repeats the capped FormTime2 offset so that the balloon
                                // follows the figure's movement.
                                int n2 = GameForm.FormTime2;
                                if (n2 > 20) {
                                    n2 = 20;
                                }
                                GameForm.DrawFuki(g, 56-n2/2+8, 122+n2/4-20, rateFuki);
                            }
                        }
                    } else if (GameForm.FormY == 1) {
                        // FormY 1 is the detail page: class, subject values, club, home, income
                        // and the last test.
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanIndex]), 28, 70);
                        if (GameForm.HumanClass[GameForm.HumanIndex] % 10 == 0) {
                            g.SetColor(255, 30, 30);
                            g.DrawString(MyFormBase.LT("<0>年 無所属", ((long) (GameForm.HumanClass[GameForm.HumanIndex]/10+1))), 212, 70, 4);
                        } else {
                            // A negative HumanHome turns the class label red.
                            if (GameForm.HumanHome[GameForm.HumanIndex] >= 0) {
                                g.SetColor(30, 30, 30);
                            } else {
                                g.SetColor(255, 30, 30);
                            }
                            g.DrawString(GameForm.JClass(GameForm.HumanClass[GameForm.HumanIndex]), 182, 70, 2);
                        }
                        // The 20 px clip shows only the top strip of the figure, starting at y 90.
                        g.SetClip(0, 90, 240, 20);
                        GameForm.DrawHuman(g, 32, 90, GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex), 6, 
                                           GameForm.HumanFireNow[GameForm.HumanIndex]);
                        g.ClearClip();
                        g.SetColor(30, 30, 30);
                        // Five subject rows 15 px apart. Each icon is cut from imgDataIcon at 23
                        // px steps and followed by its CallKamokuNow value.
                        for (ai = 0; ai < 5; ++ai) {
                            g.DrawImage(GameForm.imgDataIcon, 28, 
                                        110+15*(1+ai)-12, 
                                        0+23*ai, 32, 23, 13);
                            GameForm.DrawYen(g, 82, 
                                             110+15*(1+ai)-10, 
                                             GameForm.CallKamokuNow(GameForm.ZyuminIndex, ai), 0, 1, 1);
                        }
                        g.SetColor(60, 100, 200);
                        g.DrawString(LF(",+12"), "学力", 82, 94, 4);
                        g.SetColor(248, 204, 183);
                        g.FillRect(116, 93, 1, 95);
                        // The club icon is drawn only for a HumanBukatu above 0. BukatuIcon is
                        // split into a column (last digit) and a row (tens) on 20 px cells.
                        if (GameForm.HumanBukatu[GameForm.HumanIndex] > 0) {
                            g.DrawImage(GameForm.imgBill[16], 120, 92, 20*(GameForm.BukatuIcon[GameForm.HumanBukatu[GameForm.HumanIndex]]%10), 
                                        20*(GameForm.BukatuIcon[GameForm.HumanBukatu[GameForm.HumanIndex]]/10), 20, 20);
                        }
                        g.SetColor(30, 30, 30);
                        g.DrawString(MyFormBase.LT(GameForm.BukatuName[GameForm.HumanBukatu[GameForm.HumanIndex]]), 142, 96);
                        g.SetColor(60, 100, 200);
                        g.DrawString("実家", 124, 158);
                        g.DrawString(LF("11,,+1"), "年収", 124, 174);
                        g.DrawString("前回試験", 124, 118);
                        g.DrawString("校内  ", 148, 134);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.DreamName[GameForm.ZyuminZikkaDream[GameForm.ZyuminIndex]], 180, 158, 2);
                        g.DrawString(LF("11,+1,+1"), MyFormBase.YEN("万円", GameForm.DreamNenpo[GameForm.ZyuminZikkaDream[GameForm.ZyuminIndex]]), 210, 174, 4);
                        // A rank of 0 prints "--" instead of a place.
                        if (GameForm.ZyuminZenkaiZyuni[GameForm.ZyuminIndex][0] == 0) {
                            g.DrawString("-- ", 208, 134, 4);
                        } else {
                            g.DrawString(MyFormBase.LT("<0>位", (long) GameForm.ZyuminZenkaiZyuni[GameForm.ZyuminIndex][0]), 208, 134, 4);
                        }
                        // Negative test scores are left out of the total, and a total of 0 (no
                        // scores, or all zero) prints "--".
                        int testTotal = 0;
                        for (ai = 0; ai < 5; ++ai) {
                            if (GameForm.ZyuminTestTen[GameForm.ZyuminIndex][ai] >= 0) {
                                testTotal += GameForm.ZyuminTestTen[GameForm.ZyuminIndex][ai];
                            }
                        }
                        if (testTotal == 0) {
                            g.DrawString("-- ", 208, 118, 4);
                        } else {
                            g.DrawString(MyFormBase.LT("<0>", (long) testTotal), 208, 118, 4);
                        }
                        // The move-to-classroom button is shown only for FormX 0.
                        if (GameForm.FormX == 0) {
                            g.SetColor(159, 189, 255);
                            g.FillRect(67, 197, 106, 14);
                            surface.GameView.AddTouch(g, 3, 70, 199, 136, 14,
                                                      131072);
                            g.SetColor(30, 30, 30);
                            g.DrawString("所属教室に移動", 120, 198, 2);
                        }
                    } else {
                        // Friend pages: page p lists FriendList entries (p-2)*6 to (p-2)*6+5.
                        // Example: FormY 3 shows entries 6..11, and slots past FriendListMax stay
                        // empty.
                        if (GameForm.FormY >= 2) {
                            g.SetClip(0, 65, 240, 18);
                            GameForm.DrawHuman(g, 27, 65, GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex), 
                                               3);
                            g.ClearClip();
                            g.SetColor(60, 100, 200);
                            g.DrawString(MyFormBase.LT("<0>と", GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanIndex])), 48, 70);
                            g.DrawString("親しさ", 206, 70, 4);
                            if (GameForm.FriendListMax == 0) {
                                g.SetColor(96, 96, 96);
                                g.DrawString("友達はいません", 48, 94);
                            } else {
                                g.SetColor(60, 100, 200);
                                // The count text uses HumanFriendMax, not the FriendListMax built
                                // above, so the two numbers need not match.
                                g.DrawString(MyFormBase.LT("友達が <0>人います", (long) GameForm.HumanFriendMax[GameForm.HumanIndex]), 120, 198, 2);
                            }
                            for (ai = 0; ai < 6; ++ai) {
                                if ((GameForm.FormY-2)*6+ai < GameForm.FriendListMax) {
                                    // Each friend portrait is clipped to a 16x18 box so that only
                                    // the head area shows in the row.
                                    g.SetClip(27, 
                                              94+16*ai-13+12-4, 16, 18);
                                    GameForm.DrawHuman(g, 27, 94+16*ai-13+12-4, 
                                                       GameForm.HumanFace[GameForm.FriendList[(GameForm.FormY-2)*6+ai]], 
                                                       GameForm.HumanBody(GameForm.FriendList[(GameForm.FormY-2)*6+ai]), 
                                                       3);
                                    g.ClearClip();
                                    g.SetColor(30, 30, 30);
                                    g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.FriendList[(GameForm.FormY-2)*6+ai]]], 48, 
                                                 106+16*ai-12);
                                    // The class badge row in imgMain is picked by the friend's
                                    // grade (HumanClass/10, 11 px per grade). The badge is 3 px
                                    // wider when Jp() is false.
                                    g.DrawImage(GameForm.imgMain, 
                                                136, 106+16*ai-12+1, 43, 
                                                157+11*(GameForm.HumanClass[GameForm.FriendList[(GameForm.FormY-2)*6+ai]]/10), 
                                                18+(Jp() ? 0 : 3), 11);
                                    // Heart tiers from the friendship value: 100 and above gives
                                    // 5, 10+ gives 4, 6+ gives 3, 3+ gives 2, 1+ gives 1.
                                    // FriendList only holds positive values, so every listed
                                    // friend gets at least one heart. Example: 7 gives 3.
                                    int hearts = 0;
                                    if (GameForm.HumanFriend[GameForm.HumanIndex][GameForm.FriendList[(GameForm.FormY-2)*6+ai]] >= 100) {
                                        hearts = 5;
                                    } else {
                                        if (GameForm.HumanFriend[GameForm.HumanIndex][GameForm.FriendList[(GameForm.FormY-2)*6+ai]] >= 10) {
                                            hearts = 4;
                                        } else {
                                            if (GameForm.HumanFriend[GameForm.HumanIndex][GameForm.FriendList[(GameForm.FormY-2)*6+ai]] >= 6) {
                                                hearts = 3;
                                            } else {
                                                if (GameForm.HumanFriend[GameForm.HumanIndex][GameForm.FriendList[(GameForm.FormY-2)*6+ai]] >= 3) {
                                                    hearts = 2;
                                                } else {
                                                    if (GameForm.HumanFriend[GameForm.HumanIndex][GameForm.FriendList[(GameForm.FormY-2)*6+ai]] >= 1) {
                                                        hearts = 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The top tier draws a special row in a 9-size font instead of
                                    // hearts. The captured oldFont is restored and the temporary
                                    // font is disposed, so later rows and frames keep the previous
                                    // font.
                                    if (hearts >= 5) {
                                        Font newFont = new Font();
                                        int oldSize = newFont.GetSize();
                                        newFont.SetSize(9, true);
                                        g.SetFont(newFont);
                                        if (Jp()) {
                                            g.DrawImage(GameForm.imgFuki, 164, 
                                                        106+16*ai-10, 170, 13, 
                                                        11, 10);
                                            g.DrawImage(GameForm.imgFuki2, 178, 106+16*ai-10+1, 56, 10, 19, 9);
                                            g.DrawImage(GameForm.imgFuki, 200, 
                                                        106+16*ai-10, 170, 13, 
                                                        11, 10);
                                        } else {
                                            g.DrawImage(GameForm.imgFuki, 164, 
                                                        106+16*ai-10, 170, 13, 
                                                        11, 10);
                                            g.SetColor(-65536);
                                            g.DrawString(MyFormBase.LT("恋人"), 180, 106+16*ai-10);
                                        }
                                        newFont.SetSize(oldSize, true);
                                        g.SetFont(oldFont);
                                        newFont.Dispose();
                                    } else {
                                        // Lower tiers draw 1 to 4 heart images 12 px apart.
                                        int n2 = 0;
                                        while (n2 < hearts) {
                                            g.DrawImage(GameForm.imgFuki, 164+12*n2, 
                                                        106+16*ai-10, 170, 13, 
                                                        11, 10);
                                            ++n2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                } else if (GameForm.FormPageNow == 1) { // 教員
                    // Page 1 shows a teacher. StatusY selects between the level-up row (0) and the
                    // dismissal row (1).
                    if (GameForm.SeitoListMax >= 2) {
                        GameForm.DrawWindow(g, 220, 170, 11, MyFormBase.LT("教員情報")+" "+(GameForm.StatusX+1)+"/"+GameForm.SeitoListMax);
                        surface.GameView.AddTouch(g, 1, 30-GameForm.KeyAnimeT/4%3, 53,
                                  apdat_.resCom_.seb[0], 3,
                                  16);
                        surface.GameView.AddTouch(g, 1, 210+GameForm.KeyAnimeT/4%3, 53,
                                  apdat_.resCom_.seb[0], 1,
                                  18);
                    } else {
                        GameForm.DrawWindow(g, 220, 170, 11, "教員情報");
                    }
                    // The teacher scroll region uses a different base value and a last option of
                    // 0, and it covers a single page.
                    surface.GameView.AddTouch(
                        g, 12, 219, 86, 3, 107,
                        1048576,
                        TouchOption.Create(
                            new int[]{1, 1, 
                                      0}));
                    GameForm.DrawBox(g, 17, 85, 219, 195);
                    g.SetColor(60, 100, 200);
                    // Seibetu gets ZyuminIndex directly here, while the student pages pass
                    // HumanZyumin of HumanIndex.
                    g.DrawString(GameForm.Seibetu(GameForm.ZyuminIndex), 120, 70, 2);
                    // Like the student summary, this replaces imgEvent[1] with the home picture
                    // and clips it below y 93.
                    GameForm.imgEvent[1] = apdat_.resHome_.img[GameForm.DreamHomeGraph[GameForm.ZyuminZikkaDream[GameForm.ZyuminIndex]]];
                    g.SetClip(0, 93, 240, 147);
                    g.DrawImage(GameForm.imgEvent[1], 64-GameForm.imgEvent[1].GetWidth()/2, 150-GameForm.imgEvent[1].GetHeight(), 0, 0, GameForm.imgEvent[1].GetWidth(),
                                GameForm.imgEvent[1].GetHeight());
                    g.ClearClip();
                    // Shares the FormTime2 cycle with the student page, so switching pages
                    // continues the same animation phase.
                    ++GameForm.FormTime2;
                    if (GameForm.FormTime2 > 80) {
                        GameForm.FormTime2 = 0;
                    }
                    int n1 = GameForm.FormTime2;
                    if (n1 > 20) {
                        n1 = 20;
                    }
                    GameForm.DrawHuman(g, 56-n1/2, 122+n1/4, GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex), 6+GameForm.WalkAnime[GameForm.KeyAnimeT/6%4], 
                                       GameForm.HumanFireNow[GameForm.HumanIndex]);
                    int ai;
                    // Five subject icons and values across the box at 29 px steps.
                    for (ai = 0; ai < 5; ++ai) {
                        g.DrawImage(GameForm.imgDataIcon, 72+29*ai, 162, 0+23*ai, 33, 23, 12);
                        GameForm.DrawYen(g, 92+29*ai, 178, GameForm.CallKamokuNow(GameForm.ZyuminIndex, ai), 0, 1, 1);
                    }
                    g.SetColor(60, 100, 200);
                    g.DrawString("指導力", 28, 162);
                    g.DrawImage(GameForm.imgMain, 32, 178, 73, 84, 16, 10);
                    // The level is drawn next to an image from imgMain.
                    GameForm.DrawYen(g, 50, 178, GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0], 0, 0);
                    if (GameForm.StatusY == 0) {
                        // At level 5 or more, a max-level line is shown instead of the cost.
                        if (GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0] >= 5) {
                            g.DrawString("指導力は最大ﾚﾍﾞﾙに達しています", 120, 198, 2);
                        } else {
                            g.DrawString("Lvｱｯﾌﾟには", 28, 198);
                            int n3 = 0;
                            for (ai = 0; ai < 3; ++ai) {
                                if (GameForm.SenseiLevelUpKenkyu[GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0]-1][ai] > 0) {
                                }
                            }
                            // The cost row is SenseiLevelUpKenkyu at index level-1. Each of the
                            // three resources with a positive requirement gets an icon at a 40 px
                            // step n3, and the requirement is drawn negated when KenkyuPoint falls
                            // short. The closing text is placed after the last used slot.
                            n3 = 0;
                            ai = 0;
                            while (ai < 3) {
                                if (GameForm.SenseiLevelUpKenkyu[GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0]-1][ai] > 0) {
                                    g.DrawImage(GameForm.imgDataIcon, 92+40*n3, 196, 
                                                16*ai, 16, 
                                                16, 16);
                                    if (GameForm.KenkyuPoint[ai] >= GameForm.SenseiLevelUpKenkyu[GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0]-1][ai]) {
                                        GameForm.DrawYen(g, 92+40*n3+35, 200, GameForm.SenseiLevelUpKenkyu[GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0]-1][ai], 0, 1);
                                    } else {
                                        GameForm.DrawYen(g, 92+40*n3+35, 200, -GameForm.SenseiLevelUpKenkyu[GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0]-1][ai], 0, 1);
                                    }
                                    ++n3;
                                }
                                ++ai;
                            }
                            g.DrawString("を消費", 94+40*n3, 198);
                        }
                    } else {
                        // Row 1 shows a red dismissal prompt.
                        if (GameForm.StatusY == 1) {
                            g.SetColor(255, 30, 30);
                            g.DrawString("決定キーで解雇します", 120, 198, 2);
                        }
                    }
                    g.SetColor(60, 100, 200);
                    g.DrawString(LF(",-6"), "給料", 126, 96);
                    g.SetColor(159, 189, 255);
                    // Highlight y is 138+20*StatusY-21, i.e. 117 for row 0 and 137 for row 1. This
                    // matches the touch regions below, whose values 131072 and 131073 carry the
                    // row in the low bit.
                    g.FillRect(130, 138+20*GameForm.StatusY-8-12-1, 76, 14);
                    surface.GameView.AddTouch(g, 3, 130, 117, 76, 14,
                                              131072);
                    surface.GameView.AddTouch(g, 3, 130, 137, 76, 14,
                                              131073);
                    // The moving cursor image follows the same row as the highlight.
                    g.DrawImage(GameForm.imgMain, 202+GameForm.KeyAnimeT/6%3, 138+20*GameForm.StatusY-8-9, 66, 0, 16, 10);
                    g.SetColor(30, 30, 30);
                    g.DrawString("Lvｱｯﾌﾟする", 168, 118, 2);
                    g.DrawString("解雇する", 168, 138, 2);
                    g.SetColor(30, 30, 30);
                    // The salary is formatted by MyFormBase.YEN and drawn at x 212, under the 給料
                    // label.
                    g.DrawString(MyFormBase.YEN(GameForm.ZyuminKyuyo[GameForm.ZyuminIndex]), 212, 96, 4);
                }
            }
        }
    }
}
