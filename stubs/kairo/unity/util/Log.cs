// Stand-in for the kairo framework's log (outside code): a line on standard error while Config.PRINT is on.
using System;
using kairo.common.cfg;

namespace kairo.unity.util
{
	public static class Log
	{
		public static void Info(object msg, object extra = null)
		{
			if (Config.PRINT)
			{
				Console.Error.WriteLine(extra == null ? "" + msg : msg + " " + extra);
			}
		}
	}
}
