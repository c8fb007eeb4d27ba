namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Keys of the in-game screens whose input Update1 does not handle.
		/// </summary>
		private void Update2()
		{
			switch (GameForm.ModeForm)
			{
				case 0:
					UpdateDebugOpen();
					break;
				case 98:
					UpdateDebugHuman();
					break;
				case 99:
					UpdateDebug();
					break;
				case 33:
					UpdateSetup();
					break;
				case 47:
					UpdateBuildInfo();
					break;
				case 100:
					UpdateNetRanking();
					break;
			}
		}
	}
}
