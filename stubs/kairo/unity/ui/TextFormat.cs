// Stand-in for the kairo framework's text format (outside code): "size,dx,dy" (e.g. "11,,+1", ",-12");
// an empty field leaves the font size (0) or the position (0 offset) as it is. Further fields are ignored.
namespace kairo.unity.ui
{
	public class TextFormat
	{
		public int Size;
		public int OffsetX;
		public int OffsetY;

		public static TextFormat Create(string format)
		{
			TextFormat tf = new TextFormat();
			string[] f = format.Split(',');
			tf.Size = Field(f, 0);
			tf.OffsetX = Field(f, 1);
			tf.OffsetY = Field(f, 2);
			return tf;
		}

		private static int Field(string[] f, int i)
		{
			return (i < f.Length && f[i].Trim().Length > 0) ? int.Parse(f[i].Trim()) : 0;
		}
	}
}
