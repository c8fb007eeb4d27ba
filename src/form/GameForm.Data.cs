namespace form
{
	// 表: map fields, ground chips and the walk cycle.
	public partial class GameForm
	{
		// マップフィールド (their maps are in assets/field.txt, in this order; LoadMapField lays one out)
		public static readonly string[] MapFieldName = { "桜ヶ丘", "湖畔", "山あい" };
		public static readonly string[] MapFieldMemo = { "なだらかな丘のある広い土地", "大きな湖のほとりの土地", "山に囲まれた起伏のある土地" };

		// 地面チップ: MapData of a cell: 0 ground, 1 road, 2 pond; a building cell holds its colour (3 facility, 4 class room, 5 trees, 6 gate).
		private const string ChipLetters = ".=~";
		public static readonly int[] ChipColor = { 0x8CC850, 0xBFBFBF, 0x6CAFFF, 0xFFFF00, 0xFF00FF, 0x24DB00, 0xF06214 };
		// imgRoad index and source x, y of each chip's 60x29 tile
		private static readonly int[][] ChipGraph = { new int[] { 0, 0, 0 }, new int[] { 0, 0, 29 }, new int[] { 1, 60, 0 } };

		// 歩き: pose offsets of the four walk frames
		public static readonly int[] WalkAnime = { 0, 1, 0, 2 };
	}
}
