/*
 * Runs a SubForm's menu selection, its per-frame game updates, its touch handling and its minimap
 * drawing, all on state shared through static GameForm fields. FrameMenu is called once per frame
 * while a menu is open and returns the chosen {menuId, state} pair from the list built by AddMenu.
 * MainProcess advances shared timers and runs one of several frame-driven sequences, chosen by
 * GameForm.ModeForm. Touch input reaches the form either as encoded values through
 * GetTouchValue/SetTouchValue or as events through OnTouchEvent, which passes camera drags to
 * OnTouchCamera. HPaintScroll_Graph draws the map into an offscreen surface whose size comes from
 * HPaintScroll_GraphSize, and its projection matches the pointer maths in OnTouchCamera.
 */
namespace form {
using kairo.unity;

using java;
using java.io;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;

using math = kairo.unity.math.KairoMath;
using graphics = kairo.unity.graphics;
using ui = kairo.unity.ui;
using util = kairo.unity.util;
using form = kairo.unity.form;


using Image = kairo.unity.ui.Image;
using Graphics = kairo.unity.ui.Graphics;

using surface = kairo.unity.surface;
using TouchEvent = kairo.unity.surface.TouchEvent;
using TouchComponent = kairo.unity.surface.TouchComponent;
using TouchEffect = global::surface.TouchEffect;
using Vector3D = kairo.unity.m3d4.util3d.Vector3D;
using FastVector = kairo.unity.util.FastVector;

using Offscreen = kairo.unity.graphics.Offscreen;



using main;
using form;

public partial class SubForm : MyFormBase
{
    private const int BOX_BOTTOM_MARGIN = 4;

    /// <summary>
    /// Places a footer 4 pixels below the given box bottom; a box bottom of 100 gives 104.
    /// </summary>
    public static int GetBoxFooterY(int boxBottom)
    {
        return BOX_BOTTOM_MARGIN + boxBottom;
    }

    /// <summary>
    /// Appends one {menuId, state} pair by building an array one slot longer and copying the old
    /// entries. Order of calls is kept and duplicate ids are allowed; FrameMenu returns these pairs
    /// by index.
    /// </summary>
    private void AddMenu(int menuId, int state)
    {
        // A null list is replaced by an empty one so that the Length reads below work on the first
        // call.
        if (menus_ == null) {
            menus_ = new int[][] { };
        }

        int[][] newMenus = new int[menus_.Length + 1][];
        if (menus_.Length > 0) {
            JSystem.Arraycopy(menus_, 0, newMenus, 0, menus_.Length);
        }

        newMenus[newMenus.Length - 1] = new int[] { menuId, state };

        menus_ = newMenus;
    }

    private void DrawMenu(Graphics g, int type)
    {
    }

    /// <summary>
    /// Returns the selected menu pair when confirmed, and null otherwise, including on the frame
    /// the menu is cancelled. frame_ counts up each call and stays at 3 once it gets there.
    /// </summary>
    private int[] FrameMenu()
    {
        frame_++;
        if (frame_ > 3) {
            frame_ = 3;
        }

        formMan_.DrawAllForms();

        // Adding Length - 1 steps back one entry without a negative remainder; with 3 entries,
        // select 0 becomes 2. Both wraps need menus_ to hold at least one entry.
        if (canvas_.CheckKeyRepeat(131072)) {
            select_ = (select_ + menus_.Length - 1) % menus_.Length;
        }
        if (canvas_.CheckKeyRepeat(524288)) {
            select_ = (select_ + 1) % menus_.Length;
        }

        // menuParent is true for the main menu itself, or when the form just below this one in
        // formMan_ has id 4 and is a SubForm of the main-menu type. Only then do the extra confirm
        // and cancel keys below apply.
        bool menuParent = false;
        if (type_ == TYPE_MAIN_MENU) {
            menuParent = true;
        } else {
            int index = formMan_.GetFormIndex(this);
            if (index > 0) {
                form.FormBase prev = formMan_.GetForm(index - 1);
                if (prev.GetId() == 4 && ((SubForm)prev).type_ == TYPE_MAIN_MENU) {
                    menuParent = true;
                }
            }
        }

        // Confirming forces frame_ to 3 and redraws all forms before returning. The returned array
        // is the stored pair itself, not a copy.
        if (canvas_.CheckKeyPulse(1048576) || menuParent && canvas_.CheckKeyPulse(262144)) {
            frame_ = 3;
            formMan_.DrawAllForms();
            return menus_[select_];
        }
        // Cancelling records -1 in result_ and pops the form, then falls through to return null.
        if (apdat_.IsPushSoftLabel(3) || menuParent && canvas_.CheckKeyPulse(65536)) {
            result_ = -1;
            Pop();
        }

        return null;
    }

    public bool IsMenu()
    {
        return type_ == TYPE_MAIN_MENU || type_ == TYPE_SYSTEM_MENU || type_ == TYPE_SAVE_MENU;
    }

    public bool IsMainMenu()
    {
        return type_ == TYPE_DEFAULT;
    }

    public override bool CheckMainWindow() { return false; }

    /// <summary>
    /// Runs once per frame. KeyAnimeT wraps at 100000 and FormTime counts frames since the mode
    /// began. ModeForm 26, 34 and 51 each add their own work.
    /// </summary>
    public void MainProcess()
    {
        GameForm.KeyAnimeT++;
        GameForm.KeyAnimeT %= 100000;
        GameForm.FormTime++;

        // On the first frame of mode 26, each of the 8 changes (a 4x2 grid indexed by Ti % 4 and
        // Ti / 4) is clamped so that the stat plus its change stays within 0..999. A stat of 950
        // with a change of 80 has the change cut to 49. The sign of the summed changes then picks
        // sound 13 or 25.
        if (GameForm.ModeForm == 26) {
            if (GameForm.FormTime == 1) {
                for (int Ti = 0; Ti < 8; Ti++) {
                    if (GameForm.NinkiHenka[Ti % 4][Ti / 4] + GameForm.SchoolNinki[Ti % 4][Ti / 4] > 999) {
                        GameForm.NinkiHenka[Ti % 4][Ti / 4] = 999 - GameForm.SchoolNinki[Ti % 4][Ti / 4];
                    }
                    if (GameForm.NinkiHenka[Ti % 4][Ti / 4] + GameForm.SchoolNinki[Ti % 4][Ti / 4] < 0) {
                        GameForm.NinkiHenka[Ti % 4][Ti / 4] = -GameForm.SchoolNinki[Ti % 4][Ti / 4];
                    }
                }
                int tenA = 0;
                for (int Ti = 0; Ti < 8; Ti++) {
                    tenA += GameForm.NinkiHenka[Ti % 4][Ti / 4];
                }
                if (tenA >= 0) {
                    apdat_.PlaySe(13);
                } else {
                    apdat_.PlaySe(25);
                }
            }
            // 18 - (FormTime - 43) < 0 holds once FormTime exceeds 61, so the form is flagged to
            // unload from frame 62 on.
            if (18 - (GameForm.FormTime - 43) < 0) {
                GameForm.FormUnload = 1;
            }
        }
        if (GameForm.ModeForm == 34) RunScene();
        // PanMode steps through four states. Mode 0 waits 20 frames and then sets SoundBGM 7. Mode
        // 1 accelerates. Mode 2 brakes by 1 every other frame down to 0. Mode 3 waits more than 20
        // frames and then flags an unload.
        if (GameForm.ModeForm == 51) {
            GameForm.PanTime++;
            GameForm.PanAnime++;
            if (GameForm.PanMode == 0) {
                GameForm.PanAnime = 0;
                if (GameForm.PanTime >= 20) {
                    GameForm.PanTime = 0;
                    GameForm.PanMode = 1;
                    GameForm.SoundBGM = 7;
                }
            } else if (GameForm.PanMode == 1) {
                // Below 60 percent of the distance from start to goal, speed rises 1 per frame up
                // to 20. Past it, speed rises every other frame up to 30. With start 0 and goal
                // 1000, the switch happens at 600.
                if (GameForm.PanHumanX - GameForm.PanStartX  < (GameForm.PanGoalX - GameForm.PanStartX) * 60 / 100) {
                    GameForm.PanSpeed++;
                    if (GameForm.PanSpeed >= 20) {
                        GameForm.PanSpeed = 20;
                    }
                } else {
                    if (GameForm.PanTime % 2 == 0) {
                        GameForm.PanSpeed++;
                    }
                    if (GameForm.PanSpeed >= 30) {
                        GameForm.PanSpeed = 30;
                    }
                }
                if (GameForm.PanHumanX > GameForm.PanGoalX) {
                    GameForm.PanTime = 0;
                    GameForm.PanMode = 2;
                }
            } else if (GameForm.PanMode == 2) {
                if (GameForm.PanTime % 2 == 0) {
                    GameForm.PanSpeed--;
                }
                if (GameForm.PanSpeed <= 0) {
                    GameForm.PanTime = 0;
                    GameForm.PanMode = 3;
                    GameForm.PanSpeed = 0;
                    GameForm.PanAnime = 0;
                }
            } else if (GameForm.PanMode == 3) {
                GameForm.PanAnime = 0;
                if (GameForm.PanTime > 20) {
                    GameForm.FormUnload = 1;
                }
            }
            // The human and the scene move by the same speed. In dx below, the two -(PanSceneX /
            // 10) terms cancel exactly, leaving PanHumanX / 10 - PanX / 10 + 2.
            GameForm.PanHumanX += GameForm.PanSpeed;
            GameForm.PanSceneX += GameForm.PanSpeed;
            int[] ydispA = {
                0, 1, 2, 3, 4, 5, 6, 7, 8,
                7, 6, 5, 4, 3, 2, 1
            };
            for (int Ti = 0; Ti < GameForm.PanMax; Ti++) {
                // From the 4th item on (Ti >= 3), items bob up and down.
                if (Ti >= 3) {
                    // Items from index 3 on bob vertically: ydispA rises 0..8 and falls back,
                    // stepping every 3 frames, so the offset runs from 80 down to 0 and
                    // back.
                    GameForm.PanMoveY[Ti] = (8 - ydispA[(GameForm.PanTime / 3) % ydispA.Length]) * 10;
                }
                // Positions are kept at 10x scale. An item is collected when the squared distance
                // is under 49, so under 7 units. PanOK makes sure each item adds to PanGet at most
                // once.
                int dx = (-(GameForm.PanSceneX / 10)) + (GameForm.PanHumanX / 10) + 10 - (-(GameForm.PanSceneX / 10) + (GameForm.PanX[Ti] / 10) + 8);
                int dy = (GameForm.PanHumanY / 10) + (GameForm.PanJumpY / 25) + 6 - ((GameForm.PanY[Ti] / 10) + (GameForm.PanMoveY[Ti] / 10) + 8);
                if (GameForm.PanOK[Ti] == 0 && (dx * dx + dy * dy < 49)) {
                    apdat_.PlaySe(13);
                    GameForm.PanOK[Ti] = 1;
                    GameForm.PanGet++;
                }
            }
            // A jump starts with power -40. Each frame adds the power to PanJumpY and 4 to the
            // power, so PanJumpY peaks at -220 and returns to 0 after 21 frames, which ends the
            // jump.
            if (GameForm.PanJumpOn == 1) {
                GameForm.PanJumpPower = -40;
                GameForm.PanJumpOn = 2;
            }
            if (GameForm.PanJumpOn == 2) {
                GameForm.PanJumpY += GameForm.PanJumpPower;
                GameForm.PanJumpPower += 4;
                if (GameForm.PanJumpY >= 0) {
                    GameForm.PanJumpY = 0;
                    GameForm.PanJumpOn = 0;
                    GameForm.PanAnime = 0;
                }
            }
        }
    }

    /// <summary>
    /// Only the high 16 bits of type choose the field; the low bits carry an index, such as the tab
    /// number packed with 327680 in OnTouchEvent. Unknown codes go to the base class with the
    /// masked type.
    /// </summary>
    public override int GetTouchValue(int type, int index)
    {
        type = (int)(type & 0xFFFF0000L);

        switch (type) {
            case 65536:
                return 0;
            case 131072:
                return select_;
            case 786432:
                return GameForm.MenuSubY;
            case 851968:
                return GameForm.YesNoX;
            case 917504:
                return GameForm.EventYesNo;
            case 983040:
                return GameForm.StatusX;
            case 262144:
                return scrollValue_;
            case 327680:
                return GameForm.FormX;

            default:
                return base.GetTouchValue(type, index);
        }
    }

    public override void SetTouchValue(int type, int value)
    {
        // Uses the same masking as GetTouchValue, so a get and a set of one code reach the same
        // field.
        type = (int)(type & 0xFFFF0000L);

        switch (type) {
            case 65536:
                // The value is a bit position: value 3 clicks key code 8.
                canvas_.KeyClick(1 << value);
                break;
            case 131072:
                // In ModeForm 1 the list has two columns and pages of scrollValue_. select 7 with
                // scroll 2 gives a relative index of 3, so StatusX 1 and StatusY 1. A dialog
                // changes only select_. In every other mode except mode 10 page 1, the list is a
                // single column offset by scrollValue_.
                select_ = value;
                if (type_ == TYPE_DIALOG) {
                }else if (GameForm.ModeForm == 1) {
                    GameForm.FormY = 1;
                    GameForm.StatusX = (select_-(scrollValue_*2)) % 2;
                    GameForm.StatusY = (select_-(scrollValue_*2)) / 2 ;
                    GameForm.FormPageNow = scrollValue_;
                } else if (GameForm.ModeForm == 10 && GameForm.FormPageNow == 1) {
                    GameForm.StatusY = value;
                } else {
                    GameForm.StatusY = select_-scrollValue_;
                    GameForm.FormY = scrollValue_;
                }
                break;
            case 786432:
                // Choosing a submenu row also restarts MenuSubTime and sets ModeForm back to 0.
                GameForm.MenuSubY = value;
                GameForm.MenuSubTime = 0;
                GameForm.ModeForm = 0;
                break;
            case 851968:
                GameForm.YesNoX = value;
                break;
            case 917504:
                GameForm.EventYesNo = value;
                break;
            case 983040:
                GameForm.StatusX = value;
                break;
            case 262144:
                // Scrolling recomputes the same status position as a selection change, so the two
                // stay consistent.
                scrollValue_ = value;
                if (GameForm.ModeForm == 1) {
                    GameForm.FormY = 1;
                    GameForm.StatusX = (select_-(scrollValue_*2)) % 2;
                    GameForm.StatusY = (select_-(scrollValue_*2)) / 2 ;
                    GameForm.FormPageNow = scrollValue_;
                } else {
                    GameForm.StatusY = select_-scrollValue_;
                    GameForm.FormY = scrollValue_;
                }
                break;
            case 327680:
                GameForm.FormX = value;
                break;

            default:
                base.SetTouchValue(type, value);
                break;
        }
    }

    /// <summary>
    /// Returns false when this form handled the event, and true to leave it to the view. Camera
    /// component 17 is always consumed.
    /// </summary>
    public override bool OnTouchEvent(TouchEvent e)
    {
        TouchComponent comp = e.component;

        if (e.component.id == 17) {
            OnTouchCamera(e.type, e.component.value, e);
            return false;
        }

        // In ModeForm 1, tab buttons (component 3) and arrow buttons (component 18) switch between
        // 3 tabs stored in FormX.
        if (GameForm.ModeForm == 1) {
            bool leaveToView = true;
            int tabStep = 0;

            switch (comp.id) {
                case 3:
                    // Component 3 values outside the 327680 group are left to the view.
                    if ((comp.value & 0xFFFF0000L) != 327680) {
                        break;
                    }
                    if (e.type == 1
                        || e.type == 2) {
                        // The tab index lives in the low 16 bits; tabStep becomes the signed step
                        // from the current FormX tab to the touched one.
                        tabStep = ((comp.value & 0x0000FFFF) - GameForm.FormX);
                    }
                    leaveToView = false;
                    break;
                case 18:
                    // On event type 5, an arrow with value 16 steps back and plays its effect with
                    // vx -10; any other value steps forward with vx +10.
                    if (e.type == 5) {
                        TouchEffect effect = view_.AddEffect(TouchEffect.ID_BUTTON,
                                comp.paintX, comp.paintY,
                                (comp.value == 16) ? 2 : 3, comp);
                        if (comp.value == 16) {
                            effect.vx_ = -10;
                            tabStep = -1;
                        } else {
                            effect.vx_ = 10;
                            tabStep = 1;
                        }
                        leaveToView = false;
                    }
                    break;
            }

            if (tabStep != 0) {
                // Adding 3 before the modulo keeps the result in 0..2 when tabStep is -1; e.g. FormX
                // 0 with tabStep -1 gives 2.
                GameForm.FormX = (GameForm.FormX + tabStep + 3) % 3;
                // Changing tabs resets status position, page, scroll and selection to 0, so no
                // index from the old tab carries over.
                GameForm.StatusX = 0;
                GameForm.StatusY = 0;
                GameForm.FormPageNow = 0;
                scrollValue_ = 0;
                select_ = 0;

                // Finds the new tab's button by the same packed value and plays the tab effect on
                // it. No effect is shown if no such button exists.
                TouchComponent next = view_.GetComponent(3,
                        327680 | GameForm.FormX); 
                if (next != null) {
                    view_.AddEffect(TouchEffect.ID_BUILDTAB, next.paintX, next.paintY,
                            -1, next);
                }
            }

            return leaveToView;
        }
        return true;
    }

    /// <summary>
    /// Type 0 starts a touch and records whether it landed inside the camera box on the minimap.
    /// Type 8 moves the pointer once a drag has begun. Type 5 without a drag either clicks key
    /// 1048576 (when the touch began on the box) or jumps the pointer. Type 1 clears the drag.
    /// </summary>
    public void OnTouchCamera(int type, int v, TouchEvent e)
    {
        // The +120 offsets cancel in the pointer formulas: PointerX works out to (e.x - WX) * 7
        // and PointerY to (e.y - (height / 2 - 60)) * 7. These are the minimap origin used by
        // HPaintScroll_Graph, scaled up by 7.
        int dragPosX = e.x - view_.GetGameWidth() / 2 + 120;
        int dragPosY = e.y - view_.GetGameHeight() / 2 + 120;

        int mapPosX = e.x;
        int mapPosY = e.y;

        float px = e.dx;
        float py = e.dy;

        switch (type) {
            case 0:
                TDragOn = 0;
                TDragStart = 0;
                touchCameraPoint_.RemoveAllElements();
                touchCameraSpeed_.Set(0, 0, 0);
                touchDragCamera_ = true;
                touchBuildDrag_ = false;

                int WX = view_.GetGameWidth() / 2 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2;
                // The box is the camera view at 1/7 scale: its origin is offset by CameraX / 7 and
                // CameraY / 7, and its size is the screen divided by 7.
                if (math.CheckHitPointRect(mapPosX, mapPosY, WX + GameForm.CameraX / 7, view_.GetGameHeight() / 2 - 60 + GameForm.CameraY / 7, view_.GetGameWidth() / 7, view_.GetGameHeight() / 7)) {
                    touchBuildDrag_ = true;
                }

                break;
            case 8:

                if (touchBuildDrag_) {
                    // A delta of 2 or more on either axis starts a drag; smaller jitter keeps the
                    // touch a tap.
                    if (px >= 2 || px <= -2 || py >= 2 || py <= -2) {
                        TDragStart = 1;
                    }
                    if (TDragStart == 1) {
                        if (px != 0 || py != 0) {
                            GameForm.PointerX = (dragPosX - (120 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2)) * 7;
                            GameForm.PointerY = (dragPosY - 60) * 7;
                        }
                    }
                }

                break;
            case 5:

                if (TDragStart == 0) {

                    if (touchBuildDrag_) {
                        canvas_.KeyClick(1048576);
                    } else {
                        GameForm.PointerX = (dragPosX - (120 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2)) * 7;
                        GameForm.PointerY = (dragPosY - 60) * 7;
                    }
                }

                break;
            case 1:
                touchBuildDrag_ = false;
                TDragStart = 0;
                break;
        }
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// Paints a dark frame, a lighter panel and a vertical gradient, then one sprite per map cell,
    /// and returns true.
    /// </summary>
    private bool HPaintScroll_Graph(Graphics G2, Offscreen ofs)
    {
        int sw = view_.GetSideSoftWidth();

        int gameWidth = System.Math.Max(view_.GetGameWidth(), 240 + sw * 2);
        float s = (gameWidth - sw * 2) / 240.0f;

        {
            int WX = gameWidth / 2 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2;
            int TMapY = view_.GetGameHeight() / 2 - 60;

            G2.SetColor(0, 60, 129);
            G2.FillRect(0f, 22, view_.GetGameWidth(), view_.GetGameHeight() - 40 - 20);

            G2.SetColor(32, 150, 214);
            G2.FillRect(8f, 30, view_.GetGameWidth() - 16, view_.GetGameHeight() - 30 - 48);

            G2.SetClip(10, 32, view_.GetGameWidth() - 20, view_.GetGameHeight() - 50);
            // The gradient is drawn in 2-pixel bands, each blending linearly from a toward b. For
            // a height of 282 there are 100 bands, and band 50 gets the midpoint colour.
            for (int t = 0; t < (view_.GetGameHeight() - 32 - 50) / 2; t++) {
                int[] a = {48, 162, 224};
                int[] b = {197, 231, 250};
                G2.SetColor(a[0] + (b[0] - a[0]) * t / ((view_.GetGameHeight() - 32 - 50) / 2),
                        a[1] + (b[1] - a[1]) * t / ((view_.GetGameHeight() - 32 - 50) / 2),
                        a[2] + (b[2] - a[2]) * t / ((view_.GetGameHeight() - 32 - 50) / 2));
                G2.FillRect(10, 32 + t * 2, view_.GetGameWidth() - 20, 2);
            }
            G2.ClearClip();

            // The two-cell border is skipped. Cells are projected isometrically: +4 x per column
            // and -4 per row, +2 y for each. Each cell is raised by MapTakasa / 20 * 2, so a
            // height of 45 lifts it 4 pixels.
            for (int y1 = 0; y1 < GameForm.MapMaxY; y1++) {
                for (int x1 = 0; x1 < GameForm.MapMaxX; x1++) {

                    if (x1 >= 2 && y1 >= 2 && x1 < GameForm.MapMaxX - 2 && y1 < GameForm.MapMaxY - 2) {
                        int t2 = GameForm.MapTakasa[x1][y1] / 20 * 2;

                        if (GameForm.MapIndex[x1][y1] == 0) {
                            G2.DrawImage(GameForm.imgFuki, WX - 4 + (x1 * 4) - y1 * 4, TMapY + x1 * 2 + y1 * 2 - t2, 159, 0, 11, 12);
                        } else if (GameForm.MapIndex[x1][y1] == 1) {
                            G2.DrawImage(GameForm.imgFuki, WX - 4 + (x1 * 4) - y1 * 4, TMapY + x1 * 2 + y1 * 2 - t2, 192, 0, 11, 12);
                            G2.SetColor(191, 191, 191);
                        } else if (GameForm.MapIndex[x1][y1] == 2) {
                            G2.DrawImage(GameForm.imgFuki, WX - 4 + (x1 * 4) - y1 * 4, TMapY + x1 * 2 + y1 * 2 - t2, 181, 0, 11, 12);
                            G2.SetColor(108, 175, 255);
                        } else if (GameForm.MapIndex[x1][y1] == 3) {
                            // For building cells, the building's KentikuMode picks one of four
                            // 11x12 sprites from imgFuki.
                            if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[x1][y1]]] == 5) {
                                G2.DrawImage(GameForm.imgFuki, WX - 4 + (x1 * 4) - y1 * 4, TMapY + x1 * 2 + y1 * 2 - t2, 170, 0, 11, 12);
                                G2.SetColor(36, 219, 0);
                            } else if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[x1][y1]]] == 1) {
                                G2.DrawImage(GameForm.imgFuki, WX - 4 + (x1 * 4) - y1 * 4, TMapY + x1 * 2 + y1 * 2 - t2, 203, 0, 11, 12);
                                G2.SetColor(255, 255, 0);
                            } else if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[x1][y1]]] == 6) {
                                G2.DrawImage(GameForm.imgFuki, WX - 4 + (x1 * 4) - y1 * 4, TMapY + x1 * 2 + y1 * 2 - t2, 214, 0, 11, 12);
                                G2.SetColor(255, 0, 255);
                            } else {
                                G2.DrawImage(GameForm.imgFuki, WX - 4 + (x1 * 4) - y1 * 4, TMapY + x1 * 2 + y1 * 2 - t2, 225, 0, 11, 12);
                                G2.SetColor(240, 98, 20);
                            }
                        }
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Reports an offscreen the size of the game view, in ARGB32 with point filtering.
    /// </summary>
    private void HPaintScroll_GraphSize(out int width, out int height, out Image.Format format, out Image.Filter filterMode)
    {
        width = view_.GetGameWidth();
        height = view_.GetGameHeight();
        format = Image.Format.ARGB32;
        filterMode = Image.Filter.Point;
    }
}
}
