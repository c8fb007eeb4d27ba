// Stand-in for the Java runtime layer's threads (outside code): java.lang.Runnable and Thread over
// System.Threading.Thread.
using System;
using System.Threading;

namespace java.lang
{
	public interface JRunnable
	{
		void Run();
	}

	public class JThread
	{
		private Thread thread_;

		public JThread(JRunnable runnable)
			: this(new ThreadStart(runnable.Run))
		{
		}

		public JThread(ThreadStart start)
		{
			// Background, so a running worker does not keep the process alive.
			thread_ = new Thread(start) { IsBackground = true };
		}

		public void Start()
		{
			thread_.Start();
		}

		// As Java, a negative time is refused (.NET would take -1 as "forever").
		public static void Sleep(long ms)
		{
			ArgumentOutOfRangeException.ThrowIfNegative(ms);
			Thread.Sleep((int)ms);
		}
	}
}
