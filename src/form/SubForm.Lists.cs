using kairo.unity.ui;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		// the sort popup was open at the end of the last frame (its close key must not open it again)
		private bool sortOpen_;

		/// <summary>
		/// Lists (ModeForm 12): an empty teacher list says so instead (as the student list does); on
		/// the student list the track key opens the sort popup, which Update1 runs.
		/// </summary>
		private void UpdateList()
		{
			if (GameForm.FormPageNow == 5 && GameForm.ListMax == 0)
			{
				GameForm.AddKaiwa(LT("教員が一人もいません…|職員室を建てて、教員を採用しましょう!!"), 0);
				return;
			}
			if (GameForm.FormPageNow == 0 && GameForm.ModeSortOn == 0 && !sortOpen_ && canvas_.CheckKeyPulse(2097152))
			{
				GameForm.ModeSortOn = 1;
			}
			sortOpen_ = GameForm.ModeSortOn == 1;
		}

		/// <summary>The sort popup over the student list: the four orders, the chosen one marked.</summary>
		private void DrawListSort(Graphics g)
		{
			if (GameForm.ModeForm != 12 || GameForm.ModeSortOn != 1)
			{
				return;
			}
			GameForm.DrawBox(g, 120, 88, 214, 170);
			g.SetColor(60, 100, 200);
			g.DrawString("並び替え", 167, 91, Graphics.HCENTER);
			for (int i = 0; i < GameForm.SortName.Length; i++)
			{
				if (i == GameForm.ModeSortY)
				{
					g.SetColor(159, 189, 255);
					g.FillRect(126, 107 + 15 * i, 82, 14);
				}
				g.SetColor(30, 30, 30);
				g.DrawString(GameForm.SortName[i], 132, 108 + 15 * i);
			}
		}

		/// <summary>
		/// Teacher candidates (ModeForm 28): left/right page through them, 採用する takes the shown one
		/// on into the staff room, back returns to the staff room.
		/// </summary>
		private void UpdateHire()
		{
			if (!ActKeys())
			{
				return;
			}
			int step = canvas_.CheckKeyRepeat(262144) ? 1 : canvas_.CheckKeyRepeat(65536) ? -1 : 0;
			if (step != 0 && GameForm.ListMax >= 2)
			{
				GameForm.StatusX = (GameForm.StatusX + step + GameForm.ListMax) % GameForm.ListMax;
				GameForm.FormTime2 = 0;
			}
			if (canvas_.CheckKeyPulse(4194304))
			{
				GameForm.ModeForm = 11;
				GameForm.LoadForm(11);
			}
			else if (canvas_.CheckKeyPulse(1048576))
			{
				int zyumin = GameForm.List[GameForm.StatusX];
				GameForm.ModeForm = 11;
				GameForm.LoadForm(11);
				GameForm.Hire(zyumin);
			}
		}

		/// <summary>Past results (ModeForm 41): left/right pick a test (left = older); back or confirm return.</summary>
		private void UpdateKako()
		{
			if (!ActKeys())
			{
				return;
			}
			int n = GameForm.SchoolSeiseki.Length;
			if (canvas_.CheckKeyRepeat(65536))
			{
				GameForm.StatusX = (GameForm.StatusX + 1) % n;
			}
			if (canvas_.CheckKeyRepeat(262144))
			{
				GameForm.StatusX = (GameForm.StatusX + n - 1) % n;
			}
			if (canvas_.CheckKeyPulse(4194304) || canvas_.CheckKeyPulse(1048576))
			{
				GameForm.ModeForm = GameForm.ModeFormBack;
				GameForm.LoadForm(GameForm.ModeForm);
			}
		}

		/// <summary>Popular-spot dictionary (ModeForm 42): left/right page through the spots; back is the generic one.</summary>
		private void UpdateSpot()
		{
			int step = canvas_.CheckKeyRepeat(262144) ? 1 : canvas_.CheckKeyRepeat(65536) ? -1 : 0;
			if (step != 0)
			{
				GameForm.StatusX = (GameForm.StatusX + step + GameForm.ListMax) % GameForm.ListMax;
				GameForm.FormTime = 0;
			}
			// the third picture alternates every 40 frames
			if (GameForm.FormTime >= 40)
			{
				GameForm.FormTime = 0;
			}
		}

		/// <summary>
		/// Career change (ModeForm 49) for HumanIndex over the careers in List, by the guidance item:
		/// up/down choose, confirm takes the chosen career and uses the item, back returns to the items
		/// with the career as it was.
		/// </summary>
		private void UpdateDream()
		{
			if (!ActKeys())
			{
				return;
			}
			MoveListCursor(6);
			if (canvas_.CheckKeyPulse(1048576) && GameForm.FormY + GameForm.StatusY < GameForm.ListMax)
			{
				GameForm.HumanDream[GameForm.HumanIndex] = GameForm.List[GameForm.FormY + GameForm.StatusY];
				GameForm.ItemUse();
			}
			else if (canvas_.CheckKeyPulse(4194304))
			{
				GameForm.LoadForm(52);
				GameForm.ModeForm = 52;
			}
		}

		/// <summary>
		/// Point allocation after a teacher's level-up (ModeForm 50): rows 0-4 the subjects (right adds a
		/// point of the rest, left takes one back), row 5 決定 adds them to the teacher's subjects (CallEndPointUp;
		/// with points left, after caption 155) and returns to the teacher's page.
		/// </summary>
		private void UpdateSenseiUp()
		{
			if (!ActKeys())
			{
				return;
			}
			if (canvas_.CheckKeyRepeat(131072))
			{
				GameForm.StatusY = (GameForm.StatusY + 5) % 6;
			}
			if (canvas_.CheckKeyRepeat(524288))
			{
				GameForm.StatusY = (GameForm.StatusY + 1) % 6;
			}
			int row = GameForm.StatusY;
			if (row <= 4)
			{
				if (canvas_.CheckKeyRepeat(262144) && GameForm.SenseiUpMax > 0)
				{
					GameForm.SenseiUpPoint[row]++;
					GameForm.SenseiUpMax--;
				}
				if (canvas_.CheckKeyRepeat(65536) && GameForm.SenseiUpPoint[row] > 0)
				{
					GameForm.SenseiUpPoint[row]--;
					GameForm.SenseiUpMax++;
				}
			}
			else if (canvas_.CheckKeyPulse(1048576) && GameForm.SenseiUpMax > 0)
			{
				// points left: caption 155 asks before they are dropped
				GameForm.ModeFormBack = 50;
				GameForm.ModeForm = 15;
				GameForm.ModeCaption = 155;
				GameForm.YesNoX = 1;
			}
			else if (canvas_.CheckKeyPulse(1048576))
			{
				GameForm.CallEndPointUp();
			}
		}

		/// <summary>
		/// New uniforms (ModeForm 55): row 0 renames the school, rows 1 and 2 step the boys' and the
		/// girls' uniform, row 3 変更決定 pays the change and puts them on; back returns unchanged.
		/// </summary>
		private void UpdateSeifuku()
		{
			if (!ActKeys())
			{
				return;
			}
			if (canvas_.CheckKeyRepeat(131072))
			{
				GameForm.StatusY = (GameForm.StatusY + 3) % 4;
			}
			if (canvas_.CheckKeyRepeat(524288))
			{
				GameForm.StatusY = (GameForm.StatusY + 1) % 4;
			}
			int step = canvas_.CheckKeyRepeat(262144) ? 1 : canvas_.CheckKeyRepeat(65536) ? -1 : 0;
			bool ok = canvas_.CheckKeyPulse(1048576);
			if (GameForm.StatusY == 0 && ok)
			{
				GameForm.SchoolName = EnterName("学校名", GameForm.SchoolName);
			}
			else if ((GameForm.StatusY == 1 || GameForm.StatusY == 2) && step != 0)
			{
				GameForm.StepNextSeifuku(GameForm.StatusY - 1, step);
			}
			else if (GameForm.StatusY == 3 && ok)
			{
				if (GameForm.SetNextSeiTemp[0] == GameForm.SeifukuKigae[0][0] && GameForm.SetNextSeiTemp[1] == GameForm.SeifukuKigae[1][0])
				{
					GameForm.ModeForm = 13;
					GameForm.LoadForm(13);
				}
				else if (GameForm.ChangeSeifuku())
				{
					GameForm.LoadForm(13);
					GameForm.AddKaiwa(LT("新しい制服を導入しました!!|生徒達も喜んでいます。"), 13);
				}
				else
				{
					GameForm.AddKaiwa(LT("お金が足りません!!"), 55);
				}
			}
			else if (canvas_.CheckKeyPulse(4194304))
			{
				GameForm.ModeForm = 13;
				GameForm.LoadForm(13);
			}
		}

		/// <summary>A list of 6 rows as form 12 moves it: StatusY the row in the window, FormY its top.</summary>
		private void MoveListCursor(int rows)
		{
			int max = GameForm.ListMax;
			if (canvas_.CheckKeyRepeat(131072))
			{
				if (--GameForm.StatusY < 0)
				{
					GameForm.StatusY = 0;
					if (--GameForm.FormY < 0)
					{
						GameForm.FormY = System.Math.Max(0, max - rows);
						GameForm.StatusY = System.Math.Min(rows, max) - 1;
					}
				}
			}
			if (canvas_.CheckKeyRepeat(524288))
			{
				if (GameForm.FormY + GameForm.StatusY + 1 >= max)
				{
					GameForm.FormY = 0;
					GameForm.StatusY = 0;
				}
				else if (++GameForm.StatusY >= rows)
				{
					GameForm.StatusY = rows - 1;
					GameForm.FormY++;
				}
			}
		}
	}
}
