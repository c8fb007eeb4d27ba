// Stand-in for the kairo framework's bit helpers (outside code): bit is a mask.
namespace kairo.unity.util
{
	public static class BitUtil
	{
		public static bool Check(int flags, int bit)
		{
			return (flags & bit) != 0;
		}

		public static int On(int flags, int bit)
		{
			return flags | bit;
		}
	}
}
