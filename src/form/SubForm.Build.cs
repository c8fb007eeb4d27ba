namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>Keys of 施設の詳細 (ModeForm 47, opened from the build palette): back returns to the palette.</summary>
		private void UpdateBuildInfo()
		{
			if (canvas_.CheckKeyPulse(4194304))
			{
				GameForm.ModeForm = 1;
			}
		}
	}
}
