namespace form
{
	// 学園の一年の画面: the keys of the applicants' change (26), the scenes (34), the careers' results
	// (37), a lesson's or event's gains (38) and a facility's level-up (46).
	public partial class SubForm : MyFormBase
	{
		private bool YearKeys()
		{
			return canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyPulse(4194304) || canvas_.CheckKeyPulse(2097152);
		}

		/// <summary>入学希望者の変化 (26): once its count has run (FormUnload), ok or back close it.</summary>
		private void UpdateNinki()
		{
			if (GameForm.FormUnload == 1 && YearKeys())
			{
				GameForm.NinkiEnd();
			}
		}

		/// <summary>The scene (34): once it is over (FormUnload), ok or back close it.</summary>
		private void UpdateScene()
		{
			GameForm.SceneCheck();
			if (GameForm.FormUnload == 1 && YearKeys())
			{
				GameForm.SceneEnd();
			}
		}

		/// <summary>進学就職試験の結果 (37): up and down scroll the third-years; ok or back go on to the graduation.</summary>
		private void UpdateShinroList()
		{
			if (canvas_.CheckKeyRepeat(131072) && GameForm.FormY > 0)
			{
				GameForm.FormY--;
			}
			if (canvas_.CheckKeyRepeat(524288) && GameForm.FormY < GameForm.ListMax - 6)
			{
				GameForm.FormY++;
			}
			if (YearKeys())
			{
				GameForm.ShinroEnd();
			}
		}

		/// <summary>The gains of a lesson or event (38): up and down scroll; ok or back close it.</summary>
		private void UpdateParaKekka()
		{
			if (canvas_.CheckKeyRepeat(131072) && GameForm.FormY > 0)
			{
				GameForm.FormY--;
			}
			if (canvas_.CheckKeyRepeat(524288) && GameForm.FormY < GameForm.TParaHumanListMax - 5)
			{
				GameForm.FormY++;
			}
			if (YearKeys())
			{
				GameForm.ZyugyoIndex = -1;
				GameForm.GyouziIndex = -1;
				GameForm.ModeForm = 0;
				GameForm.KeyTime = -999;
			}
		}

		/// <summary>施設のﾚﾍﾞﾙｱｯﾌﾟ (46): ok or back close it.</summary>
		private void UpdateLevelUp()
		{
			if (YearKeys())
			{
				GameForm.ModeForm = 0;
				GameForm.KeyTime = -999;
			}
		}
	}
}
