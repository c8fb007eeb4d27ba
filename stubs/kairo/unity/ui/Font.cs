// Stand-in for the kairo framework's font (outside code): measures text with a fixed width per character,
// size/2 for ASCII and half-width kana, size for every other (full-width) character.
namespace kairo.unity.ui
{
	public class Font
	{
		private const int DEFAULT_SIZE = 12;

		private int size_ = DEFAULT_SIZE;

		public int GetSize()
		{
			return size_;
		}

		// The flag (apply at once) changes nothing here.
		public void SetSize(int size, bool apply)
		{
			size_ = size;
		}

		private float CharWidth(char c)
		{
			bool half = c < 0x100 || (c >= '\uFF61' && c <= '\uFF9F');
			return half ? size_ / 2f : size_;
		}

		public float StringWidthF(string text)
		{
			float w = 0;
			foreach (char c in text) {
				w += CharWidth(c);
			}
			return w;
		}

		public int StringWidth(string text)
		{
			return (int)StringWidthF(text);
		}

		// Nothing to free.
		public void Dispose()
		{
		}
	}
}
