// Stand-in for the kairo framework's guarded save values (outside code): a string and an int that the
// friend data keeps.
namespace kairo.unity.util
{
	public class SecureString
	{
		private string value_;

		public SecureString(string value)
		{
			value_ = value;
		}

		public static string ToString(SecureString s)
		{
			return s.value_;
		}
	}

	public class SecureInt
	{
		private int value_;

		public SecureInt(int value)
		{
			value_ = value;
		}

		public int Get()
		{
			return value_;
		}

		public void Set(int value)
		{
			value_ = value;
		}
	}
}
