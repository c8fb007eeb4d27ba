/*
 * SubForm is one popup form class whose behaviour depends on an integer type code: talk windows,
 * dialogs with tab-separated buttons, menus, manual pages, save screens and waits. Static
 * factories set type_, the text and the buttons, and Init later reads type_ to build per-type
 * state such as menu entries or a text layout. Init also fetches the shared AppData, Canvas and
 * FormManager instances that Draw relies on, so Init must run before Draw. Draw works out an
 * origin from the configData_ row for the type, the back form and the screen size, then calls
 * _draw with the graphics origin shifted. The tables at the end hold the names, value labels and
 * limits for each setting.
 */
using System;
using System.Reflection;
using kairo.unity.ui;
using kairo.unity.form;
using kairo.unity.graphics;
using main;
using java.lang;
using form;
using kairo.unity.graphics;
using kairo.unity.m3d4;
using kairo.unity.m3d4.util3d;
using kairo.unity.util;
using kairo.unity.ui;
using form;
using surface;
using java.lang;
using kairo.unity;

namespace form{

    public partial class SubForm : MyFormBase {

        /// <summary>
        /// Type codes also serve as row indexes into configData_, which has 13 rows, one for each
        /// code from 0 to 12.
        /// </summary>
        public const int TYPE_TALK = 0;
        public const int TYPE_DIALOG = 1;
        public const int TYPE_NO_MYMENU = 2;
        public const int TYPE_MAIN_MENU = 3;
        public const int TYPE_SYSTEM_MENU = 4;
        public const int TYPE_CONFIG = 5;
        public const int TYPE_MANUAL = 6;
        public const int TYPE_SAVE = 7;
        public const int TYPE_WAIT = 8;
        public const int TYPE_DEFAULT = 9;
        public const int TYPE_TEST = 10;
        public const int TYPE_TEST2 = 11;
        public const int TYPE_SAVE_MENU = 12;
        /// <summary>
        /// Menu ids index MENU_STR, which has ten entries, one for each id from 0 to 9.
        /// </summary>
        const int MENU_SYSTEM = 0;
        const int MENU_SAVE = 1;
        const int MENU_CONFIG = 2;
        const int MENU_TUTORIAL = 3;
        const int MENU_RANKING = 4;
        const int MENU_EXIT = 5;
        const int MENU_INFO = 6;
        const int MENU_CONTINUE = 7;
        const int MENU_NEWGAME = 8;
        const int MENU_DELETE = 9;
        /// <summary>
        /// InitDialog splits button strings on the tab, so this string gives two buttons.
        /// </summary>
        public const String BUTTONSTR_HAI_IIE = "はい\tいいえ";
        public const int TITLE_HEIGHT = 16;
        AppData apdat_;
        Canvas canvas_;
        FormManager formMan_;
        Offscreen miniMap;
        private int ZenkaiForm = -1;
        private int scrollMaximum_;
        private int scrollValue_;

        /// <summary>
        /// Draw indexes configData_ with this value, so it must stay within 0..12.
        /// </summary>
        public int type_;
        public bool untilActiveHide_;
        public int dialogId_ = -1;
        public int result_ = -1;
        private int select_;
        private int x_, y_;
        int loopCounter_;
        int frame_, frame2_;
        TextLayout textLay_;

        /// <summary>
        /// The default constructor leaves type_ at 0, which is TYPE_TALK.
        /// </summary>
        public SubForm()
            : base(4) {
            untilActiveHide_ = true;
        }

        public SubForm(int type)
            : base(4) {
            type_ = type;
            select_ = 0;
            untilActiveHide_ = true;
        }

        public SubForm(int type, int x, int y)
            : base(4) {
            type_ = type;
            x_ = x;
            y_ = y;
            select_ = 0;
            untilActiveHide_ = true;
        }

        public static int errorFunc_;
        /// <summary>
        /// Holds one row per type code. Column 2 is added to y when the game form is at the back,
        /// and a value of 3 there enables the side-mode lift in Draw. The save-menu case reads
        /// columns 0 and 1 as indexes into AppData.softLabels_.
        /// </summary>
        static readonly int[][] configData_ = {
		    new int[] { 0, 0, 13, 0 },
		    new int[] { 0, 3, 13, 0 },
		    new int[] { 0, 0, 13, 0 },
		    new int[] { 7, 3, 3, 1 },
		    new int[] { 11, 3, 3, 1 },
		    new int[] { 0, 3, 13, 0 },
		    new int[] { 0, 3, 13, 0 },
		    new int[] { 0, 3, 13, 0 },
		    new int[] { 0, 0, 13, 0 },
		    new int[] { 0, 0, 13, 0 },
		    new int[] { 0, 0, 13, 0 },
		    new int[] { 0, 0, 13, 0 },
		    new int[] { 0, 3, 13, 0 },
	    };
        static readonly String[] MENU_STR = {
		    "ｼｽﾃﾑ",
		    "セーブ",
		    "設定変更",
		    "遊び方",
		    "Netﾗﾝｷﾝｸﾞ",
		    "ｹﾞｰﾑ終了",
		    "情報",
		    "続きから",
		    "最初から",
		    "削除する" 
	    };
        private int textIdx_;
        private int textYValue = 0;
        private int textXValue = 0;
        private string text_;
        private string[] textAry_;
        private string[] selectButtons_;
        private int[][] menus_;
        public int value1_;
        public int page_ = 0;
        private SubForm dialog_;
        private int saveState_;
        public int arg1_;
        public int arg2_;
        public int wait_;
        public long touchInvalidTime_;

        public override String ToString() {
            return "SubForm:" + type_;
        }

        /// <summary>
        /// Resets the origin and the selection. An empty button string is replaced by a single
        /// label, so the dialog always has a button.
        /// </summary>
        public void InitDialog(String text, String buttons) {
            x_ = 0;
            y_ = 0;
            select_ = 0;
            text_ = text;
            if (StringEx.Length(buttons) == 0) {
                buttons = "了解";
            }
            selectButtons_ = StringUtil.Split(buttons, "\t");
        }

        /// <summary>
        /// Init has no case for TYPE_DIALOG, so all of the dialog setup happens here.
        /// </summary>
        public static SubForm MakeDialog(String text, String buttons) {
            SubForm dialog = new SubForm();
            dialog.type_ = TYPE_DIALOG;
            dialog.InitDialog(text, buttons);
            return dialog;
        }

        /// <summary>
        /// Passes an empty button string, which InitDialog replaces with its default label.
        /// </summary>
        public static SubForm MakeDialog(String text) {
            return MakeDialog(text, string.Empty);
        }

        /// <summary>
        /// The default selection is assigned after InitDialog has reset select_ to 0. Reversing
        /// this order would lose the default.
        /// </summary>
        public static SubForm MakeDialog(String text, String buttons, int defaultSelect) {
            SubForm dialog = MakeDialog(text, buttons);
            dialog.select_ = defaultSelect;
            return dialog;
        }

        /// <summary>
        /// Builds a normal two-button dialog and then changes only the type. The text and the
        /// buttons stay the same.
        /// </summary>
        public static SubForm MakeNoMymenu(String text) {
            SubForm dialog = MakeDialog(text, BUTTONSTR_HAI_IIE);
            dialog.type_ = TYPE_NO_MYMENU;
            return dialog;
        }

        public static SubForm MakeWait(int wait) {
            SubForm form = new SubForm(TYPE_WAIT);
            form.wait_ = wait;
            return form;
        }

        /// <summary>
        /// The tab-split pages go into textAry_, starting at index 0, while the layout receives the
        /// whole unsplit text. The layout is built here because Init has no TYPE_TALK case.
        /// </summary>
        public static SubForm MakeTalkForm(String text) {
            SubForm form = new SubForm();
            form.type_ = TYPE_TALK;
            form.x_ = 0;
            form.y_ = 0;
            form.select_ = 0;
            form.textAry_ = StringUtil.Split(text, "\t");
            form.textIdx_ = 0;
            form.textLay_ = new TextLayout();
            form.textLay_.SetSize(172f, 60f);
            form.textLay_.SetSpeed(3000);
            form.textLay_.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
            form.textLay_.SetLineSpace(4);
            form.textLay_.SetText(text);
            return form;
        }

        /// <summary>
        /// Reads type_, so the factory or constructor must set it first. The base result is
        /// ignored, and the method always returns true.
        /// </summary>
        public override bool Init() {
            base.Init();
            apdat_ = AppData.GetInstance();
            canvas_ = Canvas.GetInstance();
            formMan_ = FormManager.GetInstance();
            canvas_.DecideKeyState();
            frame_ = 0;
            switch (type_) {
                case TYPE_MAIN_MENU:
                    // Only the main menu clears menus_ before adding entries. The other menu types
                    // add entries without clearing it.
                    menus_ = null;

                    AddMenu(MENU_INFO, 1);
                    AddMenu(MENU_SYSTEM, 1);
                    break;
                case TYPE_SYSTEM_MENU:
                    AddMenu(MENU_SAVE, 1);
                    AddMenu(MENU_CONFIG, 1);
                    AddMenu(MENU_TUTORIAL, 1);
                    AddMenu(MENU_RANKING, 1);
                    AddMenu(MENU_EXIT, 1);
                    break;

                case TYPE_MANUAL:
                    textLay_ = new TextLayout();
                    textLay_.SetSize(146f, 124f);
                    textLay_.SetLineSpace(6);
                    textLay_.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    // page_ must be a valid index into apdat_.manualTexts_.
                    textLay_.SetText(apdat_.manualTexts_[page_]);
                    textLay_.Flush();
                    break;
                case TYPE_SAVE_MENU:
                    // Row 12 is {0, 3, 13, 0}, so the left label is softLabels_[0] and the right
                    // label is softLabels_[3].
                    int left = configData_[type_][0];
                    int right = configData_[type_][1];
                    SetSoftLabel(AppData.softLabels_[left], AppData.softLabels_[right], null, null);
                    AddMenu(MENU_CONTINUE, 1);
                    AddMenu(MENU_NEWGAME, 1);
                    AddMenu(MENU_DELETE, 1);
                    break;
                case TYPE_CONFIG:
                    break;
                case TYPE_DEFAULT:

                    // Loads value1_ from ints[3] of the save only when GameForm.ModeForm is 9.
                    if (GameForm.ModeForm == 9) {
                        value1_ = apdat_.save_.ints[3];
                    }

                    break;
                case TYPE_TEST:
                    GameForm.ListMax = 0;
                    GameForm.StatusY = 0;
                    GameForm.FormY = 0;
                    // Fills the list with 0 to 9. The list must hold
                    // at least 10 entries.
                    for (int i = 0; i < 10; i++) {
                        // Each pass stores i and then increments ListMax, which ends at 10.
                        GameForm.List[GameForm.ListMax++] = i;
                    }
                    break;
                case TYPE_SAVE:
                    InitDialog("ゲームセーブ中", string.Empty);
                    break;
            }
            return true;
        }

        public override void Draw(Graphics g) {
            Graphics.SetImageExpand(0.2f);
            base.Draw(g);
            // errorFunc_ is a static marker that is updated before each step. Its last value shows
            // how far Draw got.
            errorFunc_ = 1000;
            int x = x_, y = y_;
            errorFunc_ = 1010;
            if (formMan_.GetForm(0) == apdat_.frmGame_) {
                // With a game form at the back, a dialog row {0, 3, 13, 0} moves the form down by
                // 13.
                y += configData_[type_][2];
            }
            errorFunc_ = 1011;
            int width_over = 0;
            // On screens larger than 240, most forms are centred on a 240-pixel area. For example,
            // with a 320×480 screen, x grows by 40 and y grows by (480-240-12)/2 = 114. Menus over
            // a back form with id 2 keep their position.
            if (view_.GetGameWidth() > 240 || view_.GetGameHeight() > 240) {
                errorFunc_ = 1015;
                FormBase back = formMan_.GetForm(0);
                int backId = back.GetId();

                errorFunc_ = 1020;
                if (backId == 2 && IsMenu()) {
                    width_over = 1;
                } else {
                    width_over = 3;
                    x += (view_.GetGameWidth() - 240) / 2;
                    y += (view_.GetGameHeight() - 240 - 12) / 2;
                }
                errorFunc_ = 1030;
            }
            errorFunc_ = 1040;
            // Detects Android 3 by searching the platform property string.
            bool isAndroid3 = (IApplication.GetProperty("Platform").IndexOf("Android 3") != -1);
            bool isSide = IApplication.GetCurrentApp().IsSide();
            // Rows with 3 in column 2 (the system menu and config types) move up 3 pixels in side
            // mode, except on Android 3.
            if (!isAndroid3 && isSide && (configData_[type_][2] == 3)) {
                y = y - 3;
            }
            errorFunc_ = 1070;
            FormBase top = formMan_.GetTopForm();
            g.SetOrigin(x, y);
            errorFunc_ = 1080;
            // The finally block resets the origin even if _draw throws, so later drawing is not
            // shifted. While touchInvalidTime_ is nonzero and less than 500 ms old, it also clears
            // the view's touch component.
            try {
                _draw(g);
            } finally {
                g.SetOrigin(0, 0);
                if (touchInvalidTime_ != 0
                    && (JSystem.CurrentTimeMillis() - touchInvalidTime_) < 500) {
                    GameView.GetInstance().ClearTouchComponent();
                }
            }

        }


        public int TSubMenuX = 0, TSubMenuY = 0;
        internal int TDialogSkip = 0;
        internal bool touchDragCamera_;
        internal bool touchBuildDrag_;
        internal int TDragOn = 0, TDragStart = 0;
        internal kairo.unity.m3d4.util3d.Vector3D touchCameraSpeed_ = new kairo.unity.m3d4.util3d.Vector3D();
        internal kairo.unity.m3d4.util3d.Vector3D touchCameraDecimal_ = new kairo.unity.m3d4.util3d.Vector3D();
        internal kairo.unity.util.FastVector touchCameraPoint_ = new kairo.unity.util.FastVector();

        /// <summary>
        /// These indexes select entries from the parallel arrays below, each of which has six
        /// entries.
        /// </summary>
        internal static readonly int CONFIG_QUALITY = 0;
        internal static readonly int CONFIG_SPEED = 1;
        internal static readonly int CONFIG_BGM = 2;
        internal static readonly int CONFIG_SE = 3;
        internal static readonly int CONFIG_CURRENCY = 4;
        internal static readonly int CONFIG_ORIENTATION = 5;
        internal static readonly String[] CONFIG_NAMES = { "画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音", "通貨単位", "画面回転" };
        /// <summary>
        /// BGM and SE have no value labels, and their limit in CONFIG_VALUE_MAX is 6 instead of 2.
        /// </summary>
        internal static readonly String[][] CONFIG_VALUE_NAMES = { new String[] { "描画優先", "速度優先" }, new String[] { "高速", "普通" },
		        new String[0], new String[0],
                new String[] { "円", "ドル" }, new String[] { "自動", "固定" } };
        internal static readonly int[] CONFIG_VALUES = { 0x60000, 0x70000, 0x80000, 0x90000, 0xA0000, 0xB0000 };
        /// <summary>
        /// Follows the same order as CONFIG_NAMES. Only the first two settings, quality and speed,
        /// are marked true.
        /// </summary>
        internal static readonly bool[] CONFIG_VALUE_REVERSE = { true, true, false, false, false, false };
        internal static readonly int[] CONFIG_VALUE_MAX = { 2, 2, 6, 6, 2, 2 };
    }
}
