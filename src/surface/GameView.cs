using System;
using System.Collections.Generic;
using kairo.unity.io;
using kairo.unity.surface;
using kairo.unity.ui;

namespace surface
{
	/// <summary>
	/// The game's view: the surface the forms draw on. Touch areas are registered while the forms
	/// draw (AddTouch) and a touch is handed to the top form: first OnTouchEvent, then, when that
	/// leaves it to the view, the area's value through SetTouchValue.
	/// </summary>
	public class GameView : SurfaceBase
	{
		private static GameView instance_;

		private readonly List<TouchComponent> areas_ = new List<TouchComponent>();
		private readonly List<int> firstTouch_ = new List<int>();
		private TouchComponent pressed_;
		private int lastX_;
		private int lastY_;

		private GameView()
		{
			SetSize(240, 240);
		}

		public static GameView GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GameView();
			}
			return instance_;
		}

		/// <summary>The view reads nothing from the system pack.</summary>
		public static void Load(JarInflater jar)
		{
			GetInstance();
		}

		/// <summary>Width of the game area in design units.</summary>
		public int GetGameWidth()
		{
			return (int)(GetWidth() * 100 / GetScaleRatio());
		}

		public int GetGameHeight()
		{
			return (int)(GetHeight() * 100 / GetScaleRatio());
		}

		/// <summary>Room left on each side when the game area is wider than the 240-unit layout.</summary>
		public int GetSideSoftWidth()
		{
			return 0;
		}

		public bool IsTouch()
		{
			return pressed_ != null;
		}

		// Touch areas.

		public static void AddTouch(int type)
		{
			AddTouch(type, 0, null);
		}

		public static void AddTouch(int type, TouchOption option)
		{
			AddTouch(type, 0, option);
		}

		public static void AddTouch(int type, int value, TouchOption option)
		{
			GameView view = GetInstance();
			view.Register(type, 0, 0, view.GetGameWidth(), view.GetGameHeight(), value, option);
		}

		public static void AddTouch(Graphics g, int type, int x, int y, int w, int h, int value)
		{
			AddTouch(g, type, x, y, w, h, value, null);
		}

		public static void AddTouch(Graphics g, int type, int x, int y, int w, int h, int value, TouchOption option)
		{
			GetInstance().Register(type, x + g.GetOriginX(), y + g.GetOriginY(), w, h, value, option);
		}

		public static void AddTouch(Graphics g, int type, int x, int y, SpriteSet sprite, int frame, int value)
		{
			AddTouch(g, type, x, y, sprite, frame, value, null);
		}

		/// <summary>A sprite's touch area is the frame's cell at the sprite's place.</summary>
		public static void AddTouch(Graphics g, int type, int x, int y, SpriteSet sprite, int frame, int value, TouchOption option)
		{
			int[] cell = sprite.GetSprite(frame, 0);
			GetInstance().Register(type, x + g.GetOriginX() + cell[2], y + g.GetOriginY() + cell[3], cell[4], cell[5], value, option);
		}

		private void Register(int type, int x, int y, int w, int h, int value, TouchOption option)
		{
			areas_.Add(new TouchComponent(type, value, x, y, w, h, option));
		}

		public TouchComponent GetComponent(int id, int value)
		{
			foreach (TouchComponent c in areas_)
			{
				if (c.id == id && c.value == value)
				{
					return c;
				}
			}
			return null;
		}

		public void ClearTouchComponent()
		{
			areas_.Clear();
		}

		/// <summary>True the first time it is asked for an id while that area is touched.</summary>
		public bool CheckFirstTouch(int id)
		{
			if (pressed_ == null || pressed_.id != id || firstTouch_.Contains(id))
			{
				return false;
			}
			firstTouch_.Add(id);
			return true;
		}

		public TouchEffect AddEffect(int id, int x, int y, int arg, TouchComponent component)
		{
			return TouchEffectManager.GetInstance().AddEffect(this, id, x, y, component, arg);
		}

		// Drawing and touches.

		/// <summary>The forms draw on the view; their touch areas are registered anew each frame.</summary>
		public override void Draw(Graphics g)
		{
			ClearTouchComponent();
			global::form.FormManager.GetInstance().DrawForms(g);
		}

		/// <summary>The touch areas as outlines (touch-range debugging).</summary>
		public override void DrawComponents(Graphics g)
		{
			foreach (TouchComponent c in areas_)
			{
				g.DrawRect(c.x, c.y, c.w, c.h);
			}
		}

		/// <summary>
		/// A press picks the area under it and the top form gets every event of the touch. A drag
		/// moves a slider or a scroll bar; a release inside the area is a tap (type 5), which the view
		/// acts on when the form leaves it to the view.
		/// </summary>
		public override bool OnTouch(int type, int x, int y)
		{
			TouchComponent area = pressed_;
			if (type == 0)
			{
				area = pressed_ = Find(x, y);
				firstTouch_.Clear();
				lastX_ = x;
				lastY_ = y;
			}
			else if (type == 1)
			{
				pressed_ = null;
			}
			if (area == null)
			{
				return true;
			}
			kairo.unity.form.FormBase top = global::form.FormManager.GetInstance().GetTopForm();
			bool free = Send(area, type, x, y);
			if (free && Slide(top, area, x, y))
			{
				return true;
			}
			if (type == 1 && Hit(area, x, y) && Send(area, 5, x, y))
			{
				Tap(top, area);
			}
			return true;
		}

		/// <summary>
		/// A value without a type is a key: 0 on a button is ok, any other n presses key 1 &lt;&lt; n.
		/// A typed value goes to the form with its index, then the extend values; a button (ids 2
		/// and 3) then decides, and so does a second tap on the row or menu entry already chosen.
		/// </summary>
		private static void Tap(kairo.unity.form.FormBase top, TouchComponent area)
		{
			Canvas canvas = Canvas.GetInstance();
			int type = area.value & unchecked((int)0xFFFF0000);
			int index = area.value & 0xFFFF;
			if (type == 0)
			{
				canvas.KeyClick((area.id == 2 && index == 0) ? 1048576 : 1 << index);
				return;
			}
			bool chosen = (type == 0x20000 || type == 0xC0000) && top.GetTouchValue(area.value, 0) == index;
			if (type != 0x100000)
			{
				top.SetTouchValue(area.value, index);
			}
			if (area.option != null)
			{
				foreach (int v in area.option.extendValues)
				{
					top.SetTouchValue(v, v & 0xFFFF);
				}
			}
			if (area.id == 2 || area.id == 3 || chosen)
			{
				canvas.KeyClick(1048576);
			}
		}

		/// <summary>
		/// A slider (Drag with its rectangle and step count) takes the step under the touch; a scroll
		/// bar (Create with count, visible rows) takes the first visible row. False for other areas.
		/// </summary>
		private static bool Slide(kairo.unity.form.FormBase top, TouchComponent area, int x, int y)
		{
			TouchOption o = area.option;
			if (o != null && o.drag != null && o.drag.Length >= 5)
			{
				int steps = o.drag[4];
				int step = (o.drag[2] <= 0) ? 0 : ((x - o.drag[0]) * (steps - 1) + o.drag[2] / 2) / o.drag[2];
				foreach (int v in o.extendValues)
				{
					top.SetTouchValue(v, v & 0xFFFF);
				}
				top.SetTouchValue(area.value, Math.Clamp(step, 0, steps - 1));
				return true;
			}
			if (o != null && o.values != null && o.values.Length >= 2 && (area.value & 0xFFFF0000) == 0x40000)
			{
				int count = o.values[0];
				int visible = o.values[1];
				if (count > visible && area.h > 0)
				{
					int first = (y - area.y) * count / area.h - visible / 2;
					top.SetTouchValue(area.value, Math.Clamp(first, 0, count - visible));
				}
				return true;
			}
			return false;
		}

		/// <summary>Hands a touch event to the top form; true when the form leaves it to the view.</summary>
		private bool Send(TouchComponent area, int type, int x, int y)
		{
			global::form.MyFormBase top = global::form.FormManager.GetInstance().GetTopForm() as global::form.MyFormBase;
			if (top == null)
			{
				return false;
			}
			TouchEvent e = new TouchEvent(area, type, x, y, x - lastX_, y - lastY_);
			lastX_ = x;
			lastY_ = y;
			return top.OnTouchEvent(e);
		}

		private TouchComponent Find(int x, int y)
		{
			for (int i = areas_.Count - 1; i >= 0; i--)
			{
				if (Hit(areas_[i], x, y))
				{
					return areas_[i];
				}
			}
			return null;
		}

		/// <summary>Inside the area widened by its option's margins.</summary>
		private static bool Hit(TouchComponent c, int x, int y)
		{
			TouchOption o = c.option;
			int left = c.x - (o == null ? 0 : o.marginLeft);
			int top = c.y - (o == null ? 0 : o.marginTop);
			int right = c.x + c.w + (o == null ? 0 : o.marginRight);
			int bottom = c.y + c.h + (o == null ? 0 : o.marginBottom);
			return x >= left && y >= top && x < right && y < bottom;
		}
	}
}
