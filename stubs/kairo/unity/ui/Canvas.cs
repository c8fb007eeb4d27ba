// Stand-in for the kairo framework's device canvas (outside code): key state fed by the start program
// (run/), touches handed to the surfaces, and the device requests (browser, version-up, vibrator,
// status bar, fullscreen) kept as plain values.
using System.Collections.Generic;
using kairo.unity.surface;

namespace kairo.unity.ui
{
	public class Canvas
	{
		private static Canvas instance_;

		/// <summary>Key codes of the two soft keys.</summary>
		public const int KEY_SOFT1 = 1 << 23;
		public const int KEY_SOFT2 = 1 << 24;

		/// <summary>Browser, version-up and ad-view requests, in order ("browser URL", "versionup URL", "admob").</summary>
		public static readonly List<string> Requests = new List<string>();
		public static bool Vibrating;

		private int input_;
		private int held_;
		private int pulse_;
		private int repeat_;
		private int double_;
		private int clicked_;
		private int consumed_;
		private int[] heldFrames_ = new int[32];
		private int[] lastPulseFrame_ = new int[32];
		private int frame_;
		private int repeatInterval_ = 10;
		private int doubleInterval_ = 4;
		private readonly List<int[]> touches_ = new List<int[]>();

		private int background_;
		private bool linearFilter_;
		private bool fullscreen_;
		private SurfaceManagerBase surfaceManager_;
		private bool layoutDone_;
		private string[] softLabels_ = new string[4];
		private Graphics frame_g_;
		private Graphics last_g_;

		public static Canvas GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new Canvas();
			}
			return instance_;
		}

		public static void OpenBrowser(string url)
		{
			Requests.Add("browser " + url);
		}

		public static void Vibrator(bool on)
		{
			Vibrating = on;
		}

		public static void VersionUp(string url)
		{
			Requests.Add("versionup " + url);
		}

		// Input from the start program.

		/// <summary>Keys held down from now on (bit set, same codes as CheckKeyState).</summary>
		public void SetInput(int keyBits)
		{
			input_ = keyBits;
		}

		/// <summary>Queues a touch (type 0 press, 1 release, 5 tap, 8 move) at screen coordinates.</summary>
		public void Touch(int type, int x, int y)
		{
			touches_.Add(new int[] { type, x, y });
		}

		/// <summary>Start of a frame: lays the surfaces out, hands on the touches and decides the keys.</summary>
		internal void BeginFrame()
		{
			frame_++;
			if (surfaceManager_ != null && !layoutDone_)
			{
				IApplication app = IApplication.GetCurrentApp();
				if (app.GetFormManager() != null && app.GetFormManager().GetFormsNum() > 0)
				{
					layoutDone_ = true;
					surfaceManager_.AdjustSurfaceLayout();
				}
			}
			int[][] touches = touches_.ToArray();
			touches_.Clear();
			foreach (int[] t in touches)
			{
				if (surfaceManager_ != null)
				{
					surfaceManager_.DispatchTouch(t[0], t[1], t[2]);
				}
			}
			int now = input_ | clicked_;
			clicked_ = 0;
			consumed_ &= now;
			pulse_ = now & ~held_ & ~consumed_;
			repeat_ = pulse_;
			double_ = 0;
			for (int i = 0; i < 32; i++)
			{
				int bit = 1 << i;
				if ((now & bit) == 0)
				{
					heldFrames_[i] = 0;
					continue;
				}
				heldFrames_[i]++;
				if ((consumed_ & bit) == 0 && heldFrames_[i] > repeatInterval_ && (heldFrames_[i] - repeatInterval_) % 2 == 0)
				{
					repeat_ |= bit;
				}
				if ((pulse_ & bit) != 0)
				{
					if (frame_ - lastPulseFrame_[i] <= doubleInterval_)
					{
						double_ |= bit;
					}
					lastPulseFrame_[i] = frame_;
				}
			}
			held_ = now;
		}

		public bool CheckKeyState(int key)
		{
			return (held_ & key) != 0 && (consumed_ & key) == 0;
		}

		public bool CheckKeyPulse(int key)
		{
			return (pulse_ & key) != 0;
		}

		public bool CheckKeyRepeat(int key)
		{
			return (repeat_ & key) != 0;
		}

		public bool CheckKeyDouble(int key)
		{
			return (double_ & key) != 0;
		}

		public int GetKeypadState()
		{
			return held_ & ~consumed_;
		}

		/// <summary>Keys held now count as already handled until they are released.</summary>
		public void DecideKeyState()
		{
			consumed_ |= held_;
			pulse_ = 0;
			repeat_ = 0;
			double_ = 0;
		}

		/// <summary>A virtual key press, seen as a press on the next frame.</summary>
		public void KeyClick(int keyBits)
		{
			clicked_ |= keyBits;
		}

		public void ClearKeyBuffer()
		{
			clicked_ = 0;
			pulse_ = 0;
			repeat_ = 0;
			double_ = 0;
		}

		public void SetKeyRepeatInterval(int frames)
		{
			repeatInterval_ = frames;
		}

		public void SetKeyDoubleInterval(int frames)
		{
			doubleInterval_ = frames;
		}

		// Soft keys.

		public void SetSoftLabels(string[] labels)
		{
			softLabels_ = labels;
		}

		public void UpdateSoftLabel()
		{
			form.FormBase top = IApplication.GetCurrentApp().GetFormManager().GetTopForm();
			if (top != null)
			{
				softLabels_ = top.GetSoftLabels();
			}
		}

		public string[] GetSoftLabels()
		{
			return softLabels_;
		}

		// Display.

		public void SetBackground(int color)
		{
			background_ = color;
		}

		public void SetDisplayCurrent(IApplication app)
		{
			IApplication.Init(app);
		}

		public bool IsLinearFilterEnable()
		{
			return linearFilter_;
		}

		public void SetLinearFilterEnable(bool enable)
		{
			linearFilter_ = enable;
		}

		public void SetSurfaceManager(SurfaceManagerBase manager)
		{
			surfaceManager_ = manager;
			layoutDone_ = false;
		}

		public SurfaceManagerBase GetSurfaceManager()
		{
			return surfaceManager_;
		}

		public bool IsGetStatusBarHeight()
		{
			return true;
		}

		public int GetStatusBarHeight()
		{
			return fullscreen_ ? 0 : StatusBarHeight;
		}

		public bool IsGetStatusBarPosition()
		{
			return true;
		}

		public int GetStatusBarPosition()
		{
			return 0;
		}

		/// <summary>Height of the device status bar (a plain value).</summary>
		public static int StatusBarHeight = 0;

		public int GetWidth2()
		{
			return IApplication.GetCurrentApp().GetWidth();
		}

		public int GetHeight2()
		{
			return IApplication.GetCurrentApp().GetHeight() - GetStatusBarHeight();
		}

		public bool IsFullscreen()
		{
			return fullscreen_;
		}

		public void Fullscreen(bool on)
		{
			fullscreen_ = on;
		}

		/// <summary>The game tells the ad view to refresh its state (recorded as "admob").</summary>
		public void UpdateAdMobView()
		{
			Requests.Add("admob");
		}

		// Frames.

		internal Graphics BeginDraw()
		{
			frame_g_ = new Graphics();
			return frame_g_;
		}

		internal void EndDraw()
		{
			last_g_ = frame_g_;
		}

		/// <summary>What the last finished frame drew.</summary>
		public Graphics GetLastFrame()
		{
			return last_g_;
		}
	}
}
