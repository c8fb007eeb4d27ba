using kairo.common.cfg;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Keys of the new-school set-up (ModeForm 33, drawn in SubForm.DrawSchoolInfoAndSetup.cs): page 0 the first student
		/// (name, face, gender, type, ゲーム開始), page 1 the map field, page 4 the school name and the
		/// uniforms (次へ進む opens the map). Back returns to the page before.
		/// </summary>
		private void UpdateSetup()
		{
			int rows = (GameForm.FormPageNow == 0) ? 5 : (GameForm.FormPageNow == 4) ? 4 : GameForm.ListMax;
			if (canvas_.CheckKeyRepeat(131072))
			{
				GameForm.StatusY = (GameForm.StatusY + rows - 1) % rows;
			}
			if (canvas_.CheckKeyRepeat(524288))
			{
				GameForm.StatusY = (GameForm.StatusY + 1) % rows;
			}
			int step = canvas_.CheckKeyRepeat(262144) ? 1 : canvas_.CheckKeyRepeat(65536) ? -1 : 0;
			bool ok = canvas_.CheckKeyPulse(1048576);
			bool back = canvas_.CheckKeyPulse(4194304);
			if (GameForm.FormPageNow == 0)
			{
				if (GameForm.StatusY == 0 && ok)
				{
					GameForm.ZyuminName[0] = EnterName("名前", GameForm.ZyuminName[0]);
				}
				else if (GameForm.StatusY == 1)
				{
					GameForm.SetFaceIndex = (GameForm.SetFaceIndex + step + GameForm.SetFaceMax) % GameForm.SetFaceMax;
				}
				else if (GameForm.StatusY == 2 && step != 0)
				{
					GameForm.ZyuminSeibetu[0] = 1 - GameForm.ZyuminSeibetu[0];
				}
				else if (GameForm.StatusY == 3)
				{
					GameForm.TypeIndex = (GameForm.TypeIndex + step + GameForm.TypeListMax) % GameForm.TypeListMax;
				}
				else if (GameForm.StatusY == 4 && ok)
				{
					// このLite版では一番上のフィールドだけ
					GameForm.ListMax = Config.TRIAL_VERSION ? 1 : GameForm.MapFieldName.Length;
					for (int i = 0; i < GameForm.ListMax; i++)
					{
						GameForm.List[i] = i;
					}
					GameForm.FormPageNow = 1;
					GameForm.FormY = 0;
					GameForm.StatusY = 0;
				}
				GameForm.SetFirstStudent();
			}
			else if (GameForm.FormPageNow == 1)
			{
				if (ok)
				{
					GameForm.LoadMapField(GameForm.List[GameForm.FormY + GameForm.StatusY]);
					GameForm.FormPageNow = 4;
					GameForm.StatusY = 0;
				}
				else if (back)
				{
					GameForm.FormPageNow = 0;
					GameForm.StatusY = 4;
				}
			}
			else if (GameForm.FormPageNow == 4)
			{
				if (GameForm.StatusY == 0 && ok)
				{
					GameForm.SchoolName = EnterName("学校名", GameForm.SchoolName);
				}
				else if ((GameForm.StatusY == 1 || GameForm.StatusY == 2) && step != 0)
				{
					GameForm.SetUniform(GameForm.StatusY - 1, step);
					GameForm.SetFirstStudent();
				}
				else if (GameForm.StatusY == 3 && ok)
				{
					// the overlay closes itself and the map is on
					GameForm.ModeForm = 0;
				}
				else if (back)
				{
					GameForm.FormPageNow = 1;
					GameForm.StatusY = 0;
				}
			}
		}

		/// <summary>The text entry's answer; an empty one keeps the old name.</summary>
		private string EnterName(string label, string name)
		{
			string text = new panel.MainPanel(label, name).Show(canvas_);
			return (text.Length > 0) ? text : name;
		}
	}
}
