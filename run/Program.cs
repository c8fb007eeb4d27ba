/*
 * Runs the game without a window, from the command line. It starts main.Main, and on each loop
 * pass it takes the next scripted step, sets the canvas input, and calls Update and then
 * OnPostRender. At the end it prints the form stack and the items of the last drawn frame. Steps
 * come from --input as a queue and are used in order. Some steps take a frame; others (text:,
 * failwrite, or a wait: or form: already reached) are handled and the loop goes straight on. The
 * run ends when the app terminates, when the queue has been empty for --frames passes, or when a
 * wait runs out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using kairo.unity.form;
using kairo.unity.ui;

namespace run
{
	/// <summary>
	/// The start: does the engine's part and nothing more. Creates main.Main, calls the engine
	/// messages once a frame, feeds the scripted input and prints what was drawn.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Number of passes a wait: or form: step may poll before the run stops with exit code 1.
		/// It counts loop passes, not time.
		/// </summary>
		private const int WAIT_LIMIT = 1200;

		/// <summary>
		/// Maps step names to the value given to Canvas.SetInput. The first seven are distinct
		/// single bits. A key:N step can pass any other value directly.
		/// </summary>
		private static readonly Dictionary<string, int> Keys = new Dictionary<string, int>
		{
			{ "left", 65536 }, { "up", 131072 }, { "right", 262144 }, { "down", 524288 },
			{ "ok", 1048576 }, { "track", 2097152 }, { "back", 4194304 },
			{ "soft1", Canvas.KEY_SOFT1 }, { "soft2", Canvas.KEY_SOFT2 },
		};

		public static int Main(string[] args)
		{
			string input = "";
			int frames = 20;
			bool each = false;
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--input": input = args[++i]; break;
					// Parsed with the invariant culture, so the count does not depend on the
					// machine's locale. A value that is not a number throws.
					case "--frames": frames = int.Parse(args[++i], CultureInfo.InvariantCulture); break;
					case "--save": kairo.unity.io.RecordStore.Folder = args[++i]; break;
					case "--lang": kairo.unity.util.Language.Code = args[++i]; break;
					case "--show": each = args[++i] == "each"; break;
					case "--debug":
						kairo.common.cfg.Config.DEBUG = true;
						kairo.common.cfg.Config.DEBUG_CMD = true;
						kairo.common.cfg.Config.PRINT = true;
						kairo.common.cfg.Config.DEBUG_FAST = true;
						kairo.common.cfg.Config.DEBUG_SLOW = true;
						break;
					default:
						Console.Error.WriteLine("unknown option " + args[i]);
						return 2;
				}
			}
			Console.OutputEncoding = Encoding.UTF8;
			// Empty entries are dropped. Repeated spaces between steps are harmless, and an empty
			// --input leaves the queue empty.
			Queue<string> steps = new Queue<string>(input.Split(' ', StringSplitOptions.RemoveEmptyEntries));

			main.Main app = new main.Main();
			Canvas canvas = Canvas.GetInstance();
			app.Start();
			int frame = 0;
			// waited counts passes spent on the current numeric, wait: or form: step and is reset
			// whenever one completes. idle counts passes after the queue has emptied. lastKeys
			// lets the same key given twice in a row be released in between.
			int waited = 0;
			int idle = 0;
			string shown = null;
			int exit = 0;
			int lastKeys = 0;
			while (!app.IsTerminated())
			{
				string step = steps.Count > 0 ? steps.Peek() : null;
				int keys = 0;
				if (step == null)
				{
					// After the last step, runs frames more passes with no input, then stops. With
					// the default 20, idle goes through 0 to 19 and the 21st pass breaks.
					if (idle++ >= frames)
					{
						break;
					}
				}
				else if (Keys.TryGetValue(step, out int code) || step.StartsWith("key:") && int.TryParse(step.Substring(4), out code))
				{
					keys = code;
					steps.Dequeue();
				}
				else if (int.TryParse(step, out int n))
				{
					// A bare number waits that many passes. For 3, waited goes 1, 2, 3 and the
					// step is dequeued on the third. 0, 1 or a negative number is done after one
					// pass.
					if (++waited >= n)
					{
						waited = 0;
						steps.Dequeue();
					}
				}
				else if (step == "failwrite")
				{
					kairo.unity.io.RecordStore.FailNextWrite = true;
					steps.Dequeue();
					// No frame is run for this step. The loop returns to the top and handles the
					// next step in the same pass.
					continue;
				}
				else if (step.StartsWith("text:"))
				{
					kfw.panel.MainPanel.Answers.Enqueue(step.Substring(5));
					steps.Dequeue();
					continue;
				}
				else if (step.StartsWith("tap:") || step.StartsWith("drag:"))
				{
					// Coordinates are relative to the GameView origin. Two numbers give a Touch
					// with 0 and a Touch with 1 at the same point. Four numbers add four Touch
					// calls with 8 along the line between them: for drag:10,20,50,60 those points
					// are (20,30), (30,40), (40,50) and (50,60).
					int[] p = step.Substring(step.IndexOf(':') + 1).Split(',').Select(int.Parse).ToArray();
					int ox = surface.GameView.GetInstance().GetX();
					int oy = surface.GameView.GetInstance().GetY();
					canvas.Touch(0, ox + p[0], oy + p[1]);
					if (p.Length == 4)
					{
						for (int k = 1; k <= 4; k++)
						{
							canvas.Touch(8, ox + p[0] + (p[2] - p[0]) * k / 4, oy + p[1] + (p[3] - p[1]) * k / 4);
						}
					}
					canvas.Touch(1, ox + p[p.Length - 2], oy + p[p.Length - 1]);
					steps.Dequeue();
				}
				else if (step.StartsWith("wait:") || step.StartsWith("form:"))
				{
					// wait: and form: both have five-character prefixes that Reached strips. Once
					// a step is reached, the next step runs in the same pass; otherwise it is
					// polled again next frame.
					if (Reached(step))
					{
						waited = 0;
						steps.Dequeue();
						continue;
					}
					if (++waited > WAIT_LIMIT)
					{
						Console.WriteLine("gave up at " + step);
						exit = 1;
						break;
					}
				}
				else
				{
					Console.Error.WriteLine("unknown step " + step);
					return 2;
				}
				if (keys != 0 && keys == lastKeys)
				{
					// The same key twice in a row: let it go for a frame, so it is pressed again.
					canvas.SetInput(0);
					app.Update();
					app.OnPostRender();
					// The extra release pass is counted, so the printed frame number includes it.
					frame++;
				}
				lastKeys = keys;
				canvas.SetInput(keys);
				app.Update();
				// OnPostRender is skipped on the frame whose Update terminated the app.
				if (!app.IsTerminated())
				{
					app.OnPostRender();
				}
				frame++;
				if (each)
				{
					// With --show each, a frame is printed only when its text differs from the
					// last one printed.
					string text = Screen();
					if (text != shown)
					{
						Console.WriteLine("== frame " + frame + Environment.NewLine + text);
						shown = text;
					}
				}
			}
			// The app gets the pause call and then the quit call whatever ended the loop, and both
			// come before the final output.
			app.OnApplicationPause(true);
			app.OnApplicationQuit();
			if (!each)
			{
				Console.WriteLine("== frame " + frame + Environment.NewLine + Screen());
			}
			foreach (string d in Dialog.Shown)
			{
				Console.WriteLine("dialog " + d);
			}
			foreach (string r in Canvas.Requests)
			{
				Console.WriteLine("request " + r);
			}
			if (app.IsTerminated())
			{
				Console.WriteLine("terminated");
			}
			// Returns 0 on a normal end and 1 when a wait gave up; unknown options and steps
			// already returned 2.
			return exit;
		}

		private static bool Reached(string step)
		{
			string what = step.Substring(5);
			if (step.StartsWith("form:"))
			{
				FormBase top = form.FormManager.GetInstance().GetTopForm();
				// Compares only the class name, without its namespace, of the form on top of the
				// stack.
				return top != null && top.GetType().Name == what;
			}
			Graphics g = Canvas.GetInstance().GetLastFrame();
			// True when any string item drawn in the last frame contains the text. It is false
			// while no frame has been drawn.
			return g != null && g.Items.Any(item => item.Kind == "string" && item.Text.Contains(what));
		}

		/// <summary>The form stack and what the last frame drew, one line each, in draw order.</summary>
		private static string Screen()
		{
			StringBuilder sb = new StringBuilder();
			form.FormManager fm = form.FormManager.GetInstance();
			List<string> names = new List<string>();
			for (int i = 0; i < fm.GetFormsNum(); i++)
			{
				names.Add(fm.GetForm(i).ToString());
			}
			// Form names are listed in index order from 0 and joined by " > ".
			sb.Append("forms: ").Append(string.Join(" > ", names));
			Graphics g = Canvas.GetInstance().GetLastFrame();
			if (g == null)
			{
				return sb.ToString();
			}
			foreach (Graphics.Item item in g.Items)
			{
				sb.AppendLine();
				// Each item shows its position, then either its text (for strings) or its kind and
				// size in brackets.
				sb.Append(item.X).Append(',').Append(item.Y).Append(' ');
				if (item.Kind == "string")
				{
					sb.Append(item.Text);
				}
				else
				{
					sb.Append('[').Append(item.Kind).Append(' ').Append(item.W).Append('x').Append(item.H);
					if (item.Text != null)
					{
						sb.Append(' ').Append(item.Text);
					}
					sb.Append(']');
				}
			}
			return sb.ToString();
		}
	}
}
