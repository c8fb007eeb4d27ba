/*
 * Shared base for the game's forms: Init caches the app, data, canvas, form manager, view and
 * gamepad singletons, and resets result_ before any dialog is shown. Update and Draw only advance
 * wrapping frame counters, and DrawWindow uses draw_ to animate its page arrows. Dialogs are
 * pushed through the base Push, and Pop(int) records result_ for the form underneath to read.
 * GetTouchValue and SetTouchValue select a save slot or setting from the high 16 bits of a type,
 * which Tv combines with a low 16-bit value. The string helpers group digits with commas and build
 * currency text from the language code and the USD flag in sysSave_.ints[13].
 */
namespace form {

using kairo.common;
using kairo.common.cfg;
using kairo.unity.ui;
using kairo.unity.form;
using kairo.unity.util;
using kairo.unity.surface;

using main;

public class MyFormBase : FormBase {

	internal IApplication app_;
	internal AppData apdat_;
	internal Canvas canvas_;
	internal FormManager formMan_;
	internal surface.GameView view_;
	internal surface.GamePad pad_;

	/// <summary>
	/// Both counters are taken modulo int.MaxValue, so they wrap to 0 instead of overflowing.
	/// </summary>
	internal int update_;
	internal int draw_;

	/// <summary>
	/// Only the Push overloads that take commands store their dialog here; Push(text) leaves the
	/// previous value.
	/// </summary>
	internal SubForm dialog_;
	/// <summary>
	/// Set to -1 by Init and overwritten by Pop(int).
	/// </summary>
	internal int result_;

	internal int loopCounter_;

	/// <summary>
	/// Allocated on first DrawWindow call and reused, so every call returns the same array with its
	/// values overwritten.
	/// </summary>
	internal int[] drawWindow_tmp;

	internal static readonly int TITLE_HEIGHT = 16;
	/// <summary>
	/// Bit flags for DrawWindow; combine them with |.
	/// </summary>
	internal static readonly int WNDFLAG_LEFT_ARW = 1;
	internal static readonly int WNDFLAG_RIGHT_ARW = 2;
	internal static readonly int WNDFLAG_BOX = 4;

	/// <summary>
	/// Indices into the array returned by DrawWindow; WNDRET_BOX_END is its length.
	/// </summary>
	internal static readonly int WNDRET_TOP = 0;
	internal static readonly int WNDRET_RIGHT = 1;
	internal static readonly int WNDRET_BOTTOM = 2;
	internal static readonly int WNDRET_LEFT = 3;
	internal static readonly int WNDRET_WIDTH = 4;
	internal static readonly int WNDRET_HEIGHT = 5;
	internal static readonly int WNDRET_BOX_TOP = 6;
	internal static readonly int WNDRET_BOX_RIGHT = 7;
	internal static readonly int WNDRET_BOX_BOTTOM = 8;
	internal static readonly int WNDRET_BOX_LEFT = 9;
	internal static readonly int WNDRET_BOX_WIDTH = 10;
	internal static readonly int WNDRET_BOX_HEIGHT = 11;
	internal static readonly int WNDRET_BOX_END = 12;

	internal MyFormBase(int id) : base(id) {
	}

	public override bool Init() {
		this.app_ = IApplication.GetCurrentApp();
		this.apdat_ = AppData.GetInstance();
		this.canvas_ = Canvas.GetInstance();
		this.formMan_ = FormManager.GetInstance();
		this.view_ = surface.SurfaceManager.view_;
		this.pad_ = surface.SurfaceManager.gpad_;

		this.result_ = -1;

		this.canvas_.DecideKeyState();
		surface.TouchEffectManager.GetInstance().RemoveSurface(view_);
		return false;
	}

	public override bool Update() {
		this.update_ = (this.update_ + 1) % int.MaxValue;
		return false;
	}

	public override void Draw(Graphics g) {
		this.draw_ = (this.draw_ + 1) % int.MaxValue;
	}

	public override bool Resume() {
		return true;
	}

	public override bool Finish() {
		return false;
	}

	/// <summary>
	/// Groups digits from the rightmost one, putting a comma before every fourth, seventh and later
	/// digit, then adds the sign: -1234567 with cs gives "-1,234,567", and without cs gives
	/// "-1234567".
	/// </summary>
	public static string Unit(long value, bool cs) {
		bool negative = (value < 0);
		string str = java.lang.JString.ValueOf(java.lang.JMath.Abs(value));
		if (cs == true) {
			string b = str;
			str = "";
			int cnt = 0;
			for (int i = java.lang.StringEx.Length(b) - 1; i >= 0; i--) {
				if (cnt > 0 && cnt % 3 == 0) {
					str = "," + str;
				}
				str = java.lang.StringEx.CharAt(b, i) + str;
				cnt++;
			}
		}
		if (negative == true) {
			str = "-" + str;
		}
		return str;
	}

	internal static string Comma(long value) {
		return Unit(value, true);
	}

	internal static string Format(string str, int len) {
		return kairo.unity.util.StringUtil.FormatString(str, len);
	}

	internal static string Format(string str, int len, char padding) {
		return kairo.unity.util.StringUtil.FormatString(str, len, padding);
	}

	internal static string Format(int v, int len) {
		return kairo.unity.util.StringUtil.FormatString(java.lang.JString.ValueOf(v), len);
	}

	internal static string Format(int v, int len, char padding) {
		return kairo.unity.util.StringUtil.FormatString(java.lang.JString.ValueOf(v), len, padding);
	}

	internal static string Format(long v, int len) {
		return kairo.unity.util.StringUtil.FormatString(java.lang.JString.ValueOf(v), len);
	}

	internal static string Format(long v, int len, char padding) {
		return kairo.unity.util.StringUtil.FormatString(java.lang.JString.ValueOf(v), len, padding);
	}

	public static string Replace(string text, string arg) {
		return kairo.unity.util.StringUtil.Replace(text, arg);
	}

	public static string Replace(string text, string oldStr, string newStr) {
		return kairo.unity.util.StringUtil.Replace(text, oldStr, newStr);
	}

	internal void DrawStringShadow(Graphics g, string str, int x, int y) {
		DrawStringShadow(g, str, x, y, 17);
	}

	/// <summary>
	/// Draws a black copy one pixel down and right, then restores the caller's colour and draws on
	/// top, so the graphics colour is unchanged afterwards.
	/// </summary>
	internal void DrawStringShadow(Graphics g, string str, int x, int y, int anchor) {
		int color = g.GetColor();

		g.SetColor(0, 0, 0);
		g.DrawString(str, x + 1, y + 1, anchor);
		g.SetColor(color);
		g.DrawString(str, x, y, anchor);
	}

	internal bool Active() {
		return this.apdat_.IsTopForm(this);
	}

	internal bool Push(string text) {
		return base.Push(SubForm.MakeDialog(text));
	}

	internal bool Push(string text, string cmds) {
		this.dialog_ = SubForm.MakeDialog(text, cmds);
		return base.Push(this.dialog_);
	}

	internal bool Push(string text, string cmds, int defaultSelect) {
		this.dialog_ = SubForm.MakeDialog(text, cmds, defaultSelect);
		return base.Push(this.dialog_);
	}

	/// <summary>
	/// result_ is written before the base Pop runs.
	/// </summary>
	internal bool Pop(int result) {
		this.result_ = result;
		return base.Pop();
	}

	/// <summary>
	/// True when flag shares any set bit with bit.
	/// </summary>
	internal bool Check(int flag, int bit) {
		return ((flag & bit) != 0);
	}

	internal static bool Jp() {
		return kairo.unity.util.Language.Japanese();
	}

	internal static bool En() {
		return kairo.unity.util.Language.English();
	}

	/// <summary>
	/// Both arguments index AppData.softLabels_, and the two remaining labels are passed as null.
	/// </summary>
	private void SetSoftLabel(int left, int right) {
		base.SetSoftLabel(AppData.softLabels_[left], AppData.softLabels_[right], null, null);
	}

	public static string YEN(long value) {
		return YEN(value, true);
	}

	public static string YEN(long value, bool comma) {
		return YEN("円", value, comma);
	}

	public static string YEN(string text, long value) {
		return YEN(text, value, true);
	}

	public static string YEN(long value, string text) {
		return YEN(text, value, true);
	}

	/// <summary>
	/// For language codes other than ja-JP, en-US or a code starting with "*", "万円" and "万"
	/// multiply by 100 and every other unit divides by 100, ending in "币": 12345 with "円" gives
	/// "123币". Otherwise, with the USD flag, "万" units show value/10 with K (50 gives "$5K").
	/// Without the flag, non-Japanese output uses "¥" with value*10 and K (50 gives "¥500K").
	/// Japanese "万円", "万" and "円" fall through to the plain number followed by text, as in "50万円".
	/// </summary>
	public static string YEN(string text, long value, bool comma) {
		if (kairo.unity.util.Language.GetLanguageCode() != "ja-JP" && kairo.unity.util.Language.GetLanguageCode() != "en-US" && kairo.unity.util.Language.GetLanguageCode().StartsWith("*") == false) {
			if (text.Equals("万円") || text.Equals("万")) {
				value *= 100;
			} else {
				value /= 100;
			}
			return (comma ? Comma(value) : ("" + value)) + "币";
		}
		// This flag is written by SetTouchValue type 0xA0000.
		bool bUSD = (AppData.GetInstance().sysSave_.ints[13] == 1);
		if (text.Equals("万円") || text.Equals("万")) {
			if (bUSD) {
				return "$" + (comma ? Comma(value/10) : ""+value/10) + "K";
			} else {
				if (Jp() == false) {
					return "¥" + (comma ? Comma(value*10) : ""+value*10) + "K";
				}
			}
		} else if (text.Equals("円") == true) {
			if (bUSD) {
				return "$" + (comma ? Comma(value/100) : ""+value/100);
			} else {
				if (Jp() == false) {
					return "¥" + (comma ? Comma(value) : "" + value);
				}
			}
		} else if (text.Equals("\\") == true) {
			if (bUSD) {
				return "$" + (comma ? Comma(value/100) : ""+value/100);
			} else {
				if (Jp() == false) {
					return "¥" + (comma ? Comma(value) : "" + value);
				}
				return "\\" + (comma ? Comma(value) : "" + value);
			}
		}
		// Reached with USD only for units not matched above; the amount is divided by 100 as for
		// "円".
		if (bUSD) {
			return (comma ? Comma(value/100) : ""+value/100) + text;
		}
		return (comma ? Comma(value) : ""+value) + text;
	}

	public static string UNI(string text, long value) {
		return UNI(text, value, true);
	}

	/// <summary>
	/// The unit is appended with no conversion or language check.
	/// </summary>
	public static string UNI(string text, long value, bool comma) {
		return java.lang.JString.ValueOf(comma ? Comma(value) : "" + java.lang.JString.ValueOf(value)) + text;
	}

	/// <summary>
	/// Only the high 16 bits of type choose the value, so index and the low bits packed by Tv are
	/// ignored. An unknown type throws when Config.PRINT is set and returns 0 otherwise.
	/// </summary>
	public override int GetTouchValue(int type, int index) {
		// Masking through a long literal and casting back keeps only bits 16 to 31.
		type = (int)(type & 0xffff0000L);
		switch (type) {
		case 0x10000:
			return 0;
		case 0x60000:
			return apdat_.save_.ints[3];
		case 0x70000:
			return apdat_.save_.ints[1];
		case 0x80000:
			return apdat_.sysSave_.ints[2];
		case 0x90000:
			return apdat_.sysSave_.ints[3];
		case 0xA0000:
			return apdat_.sysSave_.ints[13];
		case 0xB0000:
			return apdat_.sysSave_.ints[12];
		case 0x100000:
			return 0;
		}
		if (Config.PRINT) {
			throw new System.ArgumentException("getTouchValue() : not found value type (" + type + ")");
		}
		return 0;
	}

	public override void SetTouchValue(int type, int value) {
		kairo.unity.ui.SoundPlayer sp = kairo.unity.ui.SoundPlayer.GetInstance();
		type = (int)(type & 0xffff0000L);
		switch (type) {
		case 0x10000:
			// value selects a bit position, so 3 clicks the key mask 8.
			this.canvas_.KeyClick(1<<value);
			break;
		case 0x60000:
			apdat_.save_.ints[3] = value;
			this.canvas_.SetLinearFilterEnable(value==1);
			// Resetting ModeFormZenkai and the offscreen image before DrawAllForms makes the
			// redraw use the new filter setting.
			GameForm.ModeFormZenkai = -1;
			apdat_.frmGame_.ResetOffscreenImage();
			formMan_.DrawAllForms();
			break;
		case 0x70000:
			apdat_.save_.ints[1] = value;
			break;
		case 0x80000:
			// An unchanged value returns early, so volume and mute are not reapplied. Volume is
			// value*51, so 5 gives 255, and 0 also mutes channel 0.
			if (apdat_.sysSave_.ints[2] == value) {
				break;
			}
			apdat_.sysSave_.ints[2] = value;
			sp.SetVolume(0, apdat_.sysSave_.ints[2] * 51);
			sp.SetMute(0, (apdat_.sysSave_.ints[2] == 0));
			sp.ReflectVolumeAndMute();
			break;
		case 0x90000:
			if (apdat_.sysSave_.ints[3] == value) {
				break;
			}
			apdat_.sysSave_.ints[3] = value;
			sp.SetVolume(1, apdat_.sysSave_.ints[3] * 51);
			sp.SetMute(1, (apdat_.sysSave_.ints[3] == 0));
			sp.ReflectVolumeAndMute();
			// Unlike the channel 0 path, this plays a sound after applying the new level.
			sp.Play(apdat_.resSound_.sound[13]);
			break;
		case 0xA0000:
			apdat_.sysSave_.ints[13] = value;
			formMan_.DrawAllForms();
			break;
		case 0xB0000:
			// When both flags are true the setting is not stored and orientation is left
			// untouched.
			if (GameDefines.ADMOB_ENABLE == true && Config.TRIAL_VERSION == true) {
				break;
			}
			apdat_.sysSave_.ints[12] = value;
			// -1 is passed straight to SetOrientation; any other value reapplies the current
			// orientation.
			if (value == -1) {
				this.app_.SetOrientation(-1);
			} else {
				this.app_.SetOrientation(this.app_.GetOrientation());
			}
			GameForm.ModeFormZenkai = -1;
			formMan_.DrawAllForms();
			// The surface manager can be null, so the rotation check is skipped then.
			if (this.canvas_.GetSurfaceManager() != null) {
				this.canvas_.GetSurfaceManager().CheckScreenRotation(true);
			}
			break;
		default:
			if (Config.PRINT) {
				throw new System.ArgumentException("setTouchValue() : not found value type (" + type + ")");
			}
			break;
		}
	}

	public virtual bool OnTouchEvent(TouchEvent e) {
		return true;
	}

	/// <summary>
	/// The value is cut to 16 bits and ORed into the type: Tv(0x80000, 3) gives 0x80003.
	/// </summary>
	public int Tv(int type, int value) {
		return (type | (value & 0xffff));
	}

	internal int[] DrawWindow(Graphics g, int width, int height, string title, int sideSpace, int topSpace, int bottomSpace, int flag) {
		// pageMax -1 means no page suffix is added and no arrows are forced.
		return DrawWindow(g, width, height, title, sideSpace, topSpace, bottomSpace, flag, 0, -1);
	}

	/// <summary>
	/// A pageMax of 1 or more appends "page+1/pageMax" to the title, so page 0 of 3 shows " 1/3".
	/// Above 1 it forces both arrows. Layout centres on 120: width 200 and height 160 give top 56,
	/// left 20, right 220, bottom 200, width 201, height 145. With side 8, top 4 and bottom 4 the
	/// box runs 28 to 212 and 60 to 196, a size of 185 by 137.
	/// </summary>
	internal int[] DrawWindow(Graphics g, int width, int height, string title, int sideSpace, int topSpace, int bottomSpace, int flag, int page, int pageMax) {
		if (this.drawWindow_tmp == null) {
			this.drawWindow_tmp = new int[WNDRET_BOX_END];
		}

		if (pageMax >= 1) {
			title = title + " " + (page + 1) + "/" + pageMax;
		}
		if (pageMax > 1) {
			flag |= WNDFLAG_LEFT_ARW | WNDFLAG_RIGHT_ARW;
		}
		// The frame is drawn 2 wider than the width used for the returned coordinates.
		apdat_.DrawWindow(g, width+2, height, 0, title);
		// Arrows appear only on the top form. draw_%20/5 steps 0 to 3 over 20 frames, shifting
		// each arrow outward to make it bob.
		if (apdat_.IsTopForm(this)) {
			if (kairo.unity.util.BitUtil.Check(flag, WNDFLAG_LEFT_ARW)) {
				apdat_.resCom_.seb[0].DrawFrame(g, 120-width/2+15-this.draw_%20/5, (float)(8+(240-height)/2), apdat_.resCom_.img, 3, -1);
			}
			if (kairo.unity.util.BitUtil.Check(flag, WNDFLAG_RIGHT_ARW)) {
				apdat_.resCom_.seb[0].DrawFrame(g, 120+width/2-15+this.draw_%20/5-5, (float)(8+(240-height)/2), apdat_.resCom_.img, 1, -1);
			}
		}
		this.drawWindow_tmp[WNDRET_TOP]    = (120 - height/2 + TITLE_HEIGHT);
		this.drawWindow_tmp[WNDRET_LEFT]   = (120 - width/2);
		this.drawWindow_tmp[WNDRET_RIGHT]  = (this.drawWindow_tmp[WNDRET_LEFT] + width);
		this.drawWindow_tmp[WNDRET_BOTTOM] = (this.drawWindow_tmp[WNDRET_TOP] + height - TITLE_HEIGHT);
		this.drawWindow_tmp[WNDRET_WIDTH]  = (this.drawWindow_tmp[WNDRET_RIGHT]  - this.drawWindow_tmp[WNDRET_LEFT] + 1);
		this.drawWindow_tmp[WNDRET_HEIGHT] = (this.drawWindow_tmp[WNDRET_BOTTOM] - this.drawWindow_tmp[WNDRET_TOP]  + 1);
		this.drawWindow_tmp[WNDRET_BOX_LEFT]   = (this.drawWindow_tmp[WNDRET_LEFT] + sideSpace);
		this.drawWindow_tmp[WNDRET_BOX_RIGHT]  = (this.drawWindow_tmp[WNDRET_RIGHT] - sideSpace);
		this.drawWindow_tmp[WNDRET_BOX_TOP]    = (this.drawWindow_tmp[WNDRET_TOP] + topSpace);
		this.drawWindow_tmp[WNDRET_BOX_BOTTOM] = (this.drawWindow_tmp[WNDRET_BOTTOM] - bottomSpace);
		this.drawWindow_tmp[WNDRET_BOX_WIDTH]  = (this.drawWindow_tmp[WNDRET_BOX_RIGHT] - this.drawWindow_tmp[WNDRET_BOX_LEFT] + 1);
		this.drawWindow_tmp[WNDRET_BOX_HEIGHT] = (this.drawWindow_tmp[WNDRET_BOX_BOTTOM] - this.drawWindow_tmp[WNDRET_BOX_TOP] + 1);

		// The box coordinates are returned whether or not the box is drawn.
		if (kairo.unity.util.BitUtil.Check(flag, WNDFLAG_BOX)) {
			apdat_.DrawBox(g, this.drawWindow_tmp[WNDRET_BOX_LEFT], this.drawWindow_tmp[WNDRET_BOX_TOP], this.drawWindow_tmp[WNDRET_BOX_RIGHT], this.drawWindow_tmp[WNDRET_BOX_BOTTOM]);
		}

		return this.drawWindow_tmp;
	}

	public static string LT(string text) {
		return kairo.unity.util.Language.TranslateText(text, true);
	}

	/// <summary>
	/// The argument is substituted after translation through StringUtil.Replace, so the translated
	/// text must still contain its placeholder.
	/// </summary>
	public static string LT(string text, string arg) {
		return Replace(kairo.unity.util.Language.TranslateText(text, true), arg);
	}

	public static string LT(string text, long arg) {
		return Replace(kairo.unity.util.Language.TranslateText(text, true), java.lang.JString.ValueOf(arg));
	}

	public static TextFormat LF(string format) {
		return TextFormat.Create(format);
	}
}

}
