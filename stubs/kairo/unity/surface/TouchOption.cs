// Stand-in for the kairo framework's touch options (outside code): a fluent builder whose values stay in public
// fields for the game view that registers and dispatches the touch.
using System;

namespace kairo.unity.surface
{
	public class TouchOption
	{
		// Create's values: a single value (e.g. a row height) or a scroll bar {count, visible rows, row value base}.
		public int[] values;
		// Drag's values ({1, 1} = drag in both axes, or a slider {x, y, w, h, steps, arg}); null when not a drag.
		public int[] drag;
		// Touch area widened by these margins.
		public int marginLeft, marginRight, marginTop, marginBottom;
		// Flag bits, ORed.
		public int flags;
		// Further values the touch reports (0x10000|16 = left key, 0x10000|18 = right key, ...).
		public int[] extendValues = new int[0];

		public static TouchOption Create(params int[] v)
		{
			TouchOption o = new TouchOption();
			o.values = v;
			return o;
		}

		public static TouchOption Drag(params int[] v)
		{
			TouchOption o = new TouchOption();
			o.values = new int[0];
			o.drag = v;
			return o;
		}

		public TouchOption Margin(int left, int right, int top, int bottom)
		{
			marginLeft = left;
			marginRight = right;
			marginTop = top;
			marginBottom = bottom;
			return this;
		}

		public TouchOption Flag(int flag)
		{
			flags |= flag;
			return this;
		}

		public TouchOption ExtendValues(int value)
		{
			Array.Resize(ref extendValues, extendValues.Length + 1);
			extendValues[extendValues.Length - 1] = value;
			return this;
		}
	}
}
