// Stand-in for the kairo framework's anchor constants (outside code): the same values as the DrawString anchors.
namespace kairo.unity.ui
{
	public static class GDxConst
	{
		public const int ALIGN_CENTER = 2;
		public const int ALIGN_RIGHT = 4;
	}
}
