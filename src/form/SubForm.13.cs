namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Keys of the in-game screens whose input Update1 does not handle.
		/// </summary>
		private void Update2()
		{
		}
	}
}
