// Stand-in for the kairo framework's application base (outside code). The engine (Unity) is not rebuilt:
// the start program (run/) calls the engine messages below once a frame, as the engine would.
using System;
using kairo.unity.form;

namespace kairo.unity.ui
{
	public class IApplication : UnityEngine.MonoBehaviour
	{
		private static IApplication current_;

		/// <summary>Screen size in pixels; the start program may set it before Start.</summary>
		public static int ScreenWidth = 240;
		public static int ScreenHeight = 400;

		private int[] viewport_ = new int[] { 240, 240 };
		private int orientation_ = -1;
		private bool terminated_;

		public IApplication()
		{
		}

		public static void Init(IApplication app)
		{
			current_ = app;
		}

		public static IApplication GetCurrentApp()
		{
			return current_;
		}

		public static string GetProperty(string key)
		{
			return key == "Platform" ? Environment.OSVersion.ToString() : "";
		}

		public string GetPackageName()
		{
			return GetType().Assembly.GetName().Name;
		}

		public void SetViewport(int w, int h)
		{
			viewport_ = new int[] { w, h };
		}

		public int[] GetViewport()
		{
			return viewport_;
		}

		public void Terminate()
		{
			terminated_ = true;
		}

		public bool IsTerminated()
		{
			return terminated_;
		}

		public bool IsSide()
		{
			return false;
		}

		public int GetWidth()
		{
			return ScreenWidth;
		}

		public int GetHeight()
		{
			return ScreenHeight;
		}

		/// <summary>Scale of the screen against the 240-unit design width, in percent.</summary>
		public float GetScaleRatio(bool standard)
		{
			return ScreenWidth * 100f / 240f;
		}

		public void SetOrientation(int orientation)
		{
			orientation_ = orientation;
		}

		public int GetOrientation()
		{
			return orientation_;
		}

		protected virtual void OnCreate()
		{
		}

		protected virtual void OnUpdate()
		{
		}

		protected virtual void OnDraw()
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnSuspend()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		public virtual FormManagerBase GetFormManager()
		{
			return null;
		}

		// Engine messages.

		public void Start()
		{
			OnCreate();
		}

		public void Update()
		{
			StepCoroutines();
			Canvas.GetInstance().BeginFrame();
			OnUpdate();
		}

		public void OnPostRender()
		{
			OnDraw();
		}

		public void OnApplicationPause(bool pause)
		{
			if (pause)
			{
				OnSuspend();
			}
			else
			{
				OnResume();
			}
		}

		public void OnApplicationQuit()
		{
			OnDestroy();
		}
	}
}
