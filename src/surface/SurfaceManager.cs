/*
 * Builds and lays out the game view, game pad and banner surfaces, which are held in static fields
 * and shared with the rest of the program. Setup runs once. It records whether the app started in
 * wide orientation, registers the single instance with the canvas, loads view and pad resources
 * from a stored archive, then adds the three surfaces to the list. AdjustSurfaceLayout needs Setup
 * to have run first. It reads the current app and canvas sizes, picks a pad mode from the free
 * space, sizes and positions every surface, toggles fullscreen and drops touch effects on any
 * surface whose size changed. Draw paints the surfaces, then the touch effects, and advances them
 * once per frame.
 */
using System;
using kairo.unity.io;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using system.surface;

namespace surface {

public class SurfaceManager : kairo.unity.surface.SurfaceManagerBase
{
	internal static surface.SurfaceManager instance_;

	public static surface.GameView view_;
	public static surface.GamePad gpad_;

	public static GameBanner gban_;

	/// <summary>
	/// True when the Setup-time orientation was landscape, or portrait for side apps;
	/// AdjustSurfaceLayout compares it with the current size to detect rotation.
	/// </summary>
	internal bool wide_;
	internal bool layoutMode_;

	private SurfaceManager() : base()
	{
	}

	public static void  Setup()
	{
		if (instance_ != null)
		{
			return;
		}
		instance_ = new surface.SurfaceManager();
		
		IApplication app = IApplication.GetCurrentApp();
		
		if (!app.IsSide())
		{
			instance_.wide_ = (app.GetWidth() > app.GetHeight());
		}
		else
		{
			instance_.wide_ = (app.GetWidth() < app.GetHeight());
		}
		
		Canvas canvas = Canvas.GetInstance();
		
		canvas.SetSurfaceManager(instance_);
		
		JarInflater jSys = null;
		
		try
		{
			// A failure while reading or loading is swallowed and Setup still goes on to register
			// the surfaces; finally closes the inflater in either case.
			jSys = new JarInflater(Storage.Read(3, false, "system.dat"));
			
			surface.GameView.Load(jSys);
			surface.GamePad.Load(jSys);
		}
		catch (Exception )
		{
		}
		finally
		{
			if (jSys != null)
			{
				jSys.Close();
			}
			jSys = null;
		}
		
		// view_, gpad_ and gban_ are assigned only here, so they stay null until Setup has run.
		instance_.surfaceList_.Add(view_ = surface.GameView.GetInstance());
		instance_.surfaceList_.Add(gpad_ = surface.GamePad.GetInstance());
		instance_.surfaceList_.Add(gban_ = GameBanner.GetInstance());
	}

	public override void  AdjustSurfaceLayout()
	{
		AppData apdat = AppData.GetInstance();
		
		Canvas canvas = Canvas.GetInstance();
		
		TouchEffectManager tem = TouchEffectManager.GetInstance();
		
		global::form.FormManager formManager = global::form.FormManager.GetInstance();
		
		// With no forms there is nothing to lay out yet.
		if (formManager.GetFormsNum() == 0)
		{
			return ;
		}
		
		// A pad height of zero means no earlier layout has set it; this later adds a 100 ms pause
		// after the first fullscreen switch.
		bool  appIsInit = (surface.SurfaceManager.gpad_.GetHeight() == 0);
		
		UpdateAdMobView();
		
		if (!canvas.IsGetStatusBarHeight())
		{
			canvas.GetStatusBarHeight();
		}
		
		if (!canvas.IsGetStatusBarPosition())
		{
			canvas.GetStatusBarPosition();
		}
		
		IApplication app = IApplication.GetCurrentApp();
		
		int w = app.GetWidth();
		int h = app.GetHeight();
		int w2 = canvas.GetWidth2();
		int h2 = canvas.GetHeight2();
		
		// Rotated means the orientation now differs from the one at Setup. For example, wide_
		// false in a non-side app with w=800, h=480 gives w>h, so the sizes are swapped to keep
		// them in the Setup orientation.
		bool rotated = (!wide_ && ((!app.IsSide())?(w > h):(w < h))) || (wide_ && ((!app.IsSide())?(w < h):(w > h)));
		if (rotated)
		{
			int t = w;
			w = h;
			h = t;
			t = w2;
			w2 = h2;
			h2 = t;
		}
		
		// Ad height is taken off when ads are enabled and either the ad size setting is 4 or the
		// layout is portrait.
		if (kairo.common.cfg.Config.AD_SIZE == 4 || h > w)
		{
			if (GameDefines.ADMOB_ENABLE)
			{
				h -= GameDefines.GetAdHeight();
				h2 -= GameDefines.GetAdHeight();
			}
		}
		
		// For example, GetScaleRatio(true)=200 gives stdRatio 480, so the pad ratio becomes
		// 480*100/320 = 150.
		float stdRatio = 240.0f * app.GetScaleRatio(true) / 100.0f;
		
		surface.SurfaceManager.view_.SetScaleRatio(app.GetScaleRatio(false));
		surface.SurfaceManager.gpad_.SetScaleRatio(stdRatio * 100.0f / 320.0f);
		
		int viewW = surface.SurfaceManager.view_.GetWidth();
		int viewH = surface.SurfaceManager.view_.GetHeight();
		int gpadW = surface.SurfaceManager.gpad_.GetWidth();
		int oldGpadH = surface.SurfaceManager.gpad_.GetHeight();
		
		float ratio1 = surface.SurfaceManager.view_.GetScaleRatio();
		float ratio2 = surface.SurfaceManager.gpad_.GetScaleRatio();
		
		// The view is set square, 240 units scaled by its ratio; the +0.01 keeps float error from
		// truncating, so ratio 150 gives 360.
		surface.SurfaceManager.view_.SetSize((int) (240.0f * ratio1 / 100 + 0.01f), (int) (240.0f * ratio1 / 100 + 0.01f));
		surface.SurfaceManager.gpad_.SetSize(surface.SurfaceManager.view_.GetWidth(), h2);
		
		int padSizeFull = (int) (surface.GamePad.SIZE_FULL * ratio2 / 100 + 0.01f);
		int padSizePlain = (int) (surface.GamePad.SIZE_PLAIN * ratio2 / 100 + 0.01f);
		int padSizePlainMin = (int) (surface.GamePad.SIZE_PLAIN_MIN * ratio2 / 100 + 0.01f);
		
		// 枠表示する場合のスペース空き
		int space = h - surface.SurfaceManager.view_.GetHeight();
		
		int padMode = surface.SurfaceManager.gpad_.GetMode();
		
		// Space is measured below the square view. Less than the minimum plain pad gives mode 2
		// (fullscreen, no pad), less than the full pad gives mode 1, otherwise the saved setting
		// in slot 14 is used, or 1 when there is no save.
		if (space < padSizePlainMin)
		{
			padMode = 2;
		}
		else if (space < padSizeFull)
		{
			padMode = 1;
		}
		else if (apdat.sysSave_ != null && apdat.sysSave_.ints != null)
		{
			// ゲームパッドモード
			padMode = apdat.sysSave_.ints[14];
		}
		else
		{
			padMode = 1;
		}
		
		if (padMode != surface.SurfaceManager.gpad_.GetMode())
		{
			surface.SurfaceManager.gpad_.SetMode(padMode);
		}
		
		// ゲームパッドサイズ設定
		int gpadH = 0;
		
		if (padMode == 0)
		{
			gpadH = padSizeFull;
		}
		else if (padMode == 1)
		{
			// Mode 1 also gives up the status bar height, and the pad height is capped at the
			// plain size. Mode 2 leaves gpadH at 0.
			space -= canvas.GetStatusBarHeight();
			
			// 枠表示する場合のスペース空き
			gpadH = (space < padSizePlain)?space:padSizePlain;
		}
		
		surface.SurfaceManager.gpad_.SetHeight(gpadH);
		
		bool  fullscreen = false;
		
		if (padMode == 2)
		{
			fullscreen = true;
		}
		
		// Only mode 2 is fullscreen. On the first layout a switch is followed by a 100 ms pause.
		if (fullscreen != canvas.IsFullscreen())
		{
			canvas.Fullscreen(fullscreen);
			
			if (appIsInit)
			{
				try
				{
					java.lang.JThread.Sleep(100);
				}
				catch (System.Exception )
				{
				}
			}
		}
		
		// Read again because switching fullscreen can change the canvas size; swapped as above.
		w2 = rotated ? canvas.GetHeight2() : canvas.GetWidth2();
		h2 = rotated ? canvas.GetWidth2() : canvas.GetHeight2();
		
		if (kairo.common.cfg.Config.AD_SIZE == 4 || h > w)
		{
			if (GameDefines.ADMOB_ENABLE)
			{
				h2 -= GameDefines.GetAdHeight();
			}
		}
		
		// In mode 2 the view covers the whole canvas from the origin.
		if (padMode == 2)
		{
			// ゲーム画面サイズ設定
			surface.SurfaceManager.view_.SetSize(w2, h2);
			surface.SurfaceManager.view_.SetLocation(0, 0);
		}
		else
		{
			int viewportH = 0;
			
			// In layout mode, the view height is capped at the viewport's second value scaled by
			// the view ratio.
			if (layoutMode_)
			{
				// 表示領域の変更
				int[] viewport = app.GetViewport();
				
				viewportH = (int) (viewport[1] * ratio1 / 100 + 0.01f);
			}
			
			// ゲーム画面サイズ設定
			surface.SurfaceManager.view_.SetHeight(h2 - gpadH);
			
			if (viewportH > 0 && surface.SurfaceManager.view_.GetHeight() > viewportH)
			{
				surface.SurfaceManager.view_.SetHeight(viewportH);
			}
			
			// The view is centred horizontally with its bottom edge resting on the pad area; a
			// negative y is clamped to 0 below.
			surface.SurfaceManager.view_.SetLocation((w2 - surface.SurfaceManager.view_.GetWidth()) / 2, h2 - (surface.SurfaceManager.view_.GetHeight() + gpadH));
		}
		
		// ゲームパッドの位置
		surface.SurfaceManager.gpad_.SetSize(w2, h2);
		surface.SurfaceManager.gpad_.SetLocation((w2 - surface.SurfaceManager.gpad_.GetWidth()) / 2, 0);
		
		if (surface.SurfaceManager.view_.GetY() < 0)
		{
			surface.SurfaceManager.view_.SetLocation(surface.SurfaceManager.view_.GetX(), 0);
		}
		
		// Sizes are compared with the values taken before layout; when a size has changed, touch
		// effects on that surface are dropped, since their stored positions were placed for the
		// old size.
		if (gpadW != surface.SurfaceManager.gpad_.GetWidth() || oldGpadH != surface.SurfaceManager.gpad_.GetHeight())
		{
			tem.RemoveSurface(surface.SurfaceManager.gpad_);
		}
		
		if (viewW != surface.SurfaceManager.view_.GetWidth() || viewH != surface.SurfaceManager.view_.GetHeight())
		{
			tem.RemoveSurface(surface.SurfaceManager.view_);
		}
		
		// The banner sits just below the adjusted canvas height and spans the full width w.
		surface.SurfaceManager.gban_.SetLocation(0, h2);
		surface.SurfaceManager.gban_.SetSize(w, GameDefines.GetAdHeight());
	}

	public override void  Draw(Graphics g)
	{
		TouchEffectManager tem = TouchEffectManager.GetInstance();
		
		base.Draw(g);
		
		tem.Draw(g);
		tem.Frame();
	}

	public override void  DrawComponents(Graphics g)
	{
		// Components are drawn only while the pad's touch range flag is set and either the pad or
		// the view is being touched.
		if (surface.SurfaceManager.gpad_.visibleTouchRange_)
		{
			if (surface.SurfaceManager.gpad_.IsTouch() || surface.SurfaceManager.view_.IsTouch())
			{
				base.DrawComponents(g);
			}
		}
	}

	public void  UpdateAdMobView()
	{
		Canvas canvas = Canvas.GetInstance();
		
		system.KairoService kairoService = system.KairoService.GetInstance();
		
		system.billing.MyBilling billing = system.billing.MyBilling.GetInstance();
		
		if (kairoService.IsInit())
		{
			// Ads are enabled only outside the editor and when billing item 0 is not provisioned;
			// the flag is left as is until the service is initialized.
			GameDefines.ADMOB_ENABLE = (!kairo.common.cfg.Config.UNITY_EDITOR && !billing.GetItem(0).CheckProvision());
		}
		
		canvas.UpdateAdMobView();
		
		// Resets the plain pad size to 65 on every call; AdjustSurfaceLayout calls this before it
		// computes pad sizes.
		surface.GamePad.SIZE_PLAIN = 65;
	}

	public void  SetLayoutMode(bool  enable)
	{
		layoutMode_ = enable;
	}

	public bool IsLayoutMode()
	{
		return layoutMode_;
	}
}

}
