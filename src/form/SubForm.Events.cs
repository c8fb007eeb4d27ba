namespace form
{
	public partial class SubForm : MyFormBase
	{
		// The key that opened a screen (in Update1, the same frame) must not act on it too: these
		// screens take keys from the frame after they open (ZenkaiForm is the screen of the frame before).

		/// <summary>校内新聞 (ModeForm 35): left/right turn the pages, ok the next page and after the last closes, back closes.</summary>
		private void UpdateNews()
		{
			if (ZenkaiForm != GameForm.ModeForm)
			{
				return;
			}
			int last = (GameForm.KaiwaMax - 1) / 6;
			if (canvas_.CheckKeyRepeat(262144) && GameForm.KaiwaPage < last)
			{
				GameForm.KaiwaPage++;
			}
			if (canvas_.CheckKeyRepeat(65536) && GameForm.KaiwaPage > 0)
			{
				GameForm.KaiwaPage--;
			}
			if (canvas_.CheckKeyPulse(1048576) && GameForm.KaiwaPage < last)
			{
				GameForm.KaiwaPage++;
			}
			else if (canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyPulse(4194304))
			{
				GameForm.KaiwaPage = 0;
				GameForm.ModeForm = 0;
				GameForm.KeyTime = -999;
			}
		}

		/// <summary>
		/// 姉妹提携校 (ModeForm 40): left/right the school, up/down its two pages; ok on the second page
		/// (｢留学する｣) picks the student (ModeForm 10 FormX 2). Back is Update1's.
		/// </summary>
		private void UpdateSister()
		{
			if (ZenkaiForm != GameForm.ModeForm)
			{
				return;
			}
			if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(65536))
			{
				GameForm.StatusX = (GameForm.StatusX + (canvas_.CheckKeyRepeat(262144) ? 1 : GameForm.ListMax - 1)) % GameForm.ListMax;
				GameForm.FormY = 0;
			}
			if (canvas_.CheckKeyRepeat(131072) || canvas_.CheckKeyRepeat(524288))
			{
				GameForm.FormY = 1 - GameForm.FormY;
			}
			if (!canvas_.CheckKeyPulse(1048576))
			{
				return;
			}
			if (GameForm.FormY == 0)
			{
				GameForm.FormY = 1;
			}
			else if (GameForm.SisterGoDayNow > 0)
			{
				GameForm.AddKaiwa(MyFormBase.LT("ただいま他の生徒が学園を留守にしています。|帰って来てから送り出しましょう。"), 40);
			}
			else
			{
				GameForm.SeitoListMax = 0;
				for (int h = 0; h < GameForm.HumanMax; h++)
				{
					if (GameForm.HumanEnabled[h] > 0 && GameForm.HumanSyurui[h] == 0 && GameForm.HumanStatus[h] > 0)
					{
						GameForm.SeitoList[GameForm.SeitoListMax++] = h;
					}
				}
				if (GameForm.SeitoListMax == 0)
				{
					GameForm.AddKaiwa(MyFormBase.LT("いま登校している生徒がいません。"), 40);
					return;
				}
				GameForm.SisterIndex = GameForm.List[GameForm.StatusX];
				GameForm.SaveForm(40);
				GameForm.StatusX = 0;
				GameForm.StatusY = 0;
				GameForm.FormX = 2;
				GameForm.FormY = 0;
				GameForm.FormPageNow = 0;
				GameForm.ModeForm = 10;
			}
		}

		/// <summary>
		/// The student to send abroad (ModeForm 10 FormX 2): left/right the student; ok, the student's
		/// talk and then caption 202 (KaiwaNextAction 3); back returns to the sister schools.
		/// </summary>
		private void UpdateSisterSeito()
		{
			if (ZenkaiForm != GameForm.ModeForm || GameForm.FormX != 2 || GameForm.FormPageNow != 0)
			{
				return;
			}
			if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(65536))
			{
				GameForm.StatusX = (GameForm.StatusX + (canvas_.CheckKeyRepeat(262144) ? 1 : GameForm.SeitoListMax - 1)) % GameForm.SeitoListMax;
				GameForm.FormTime2 = 0;
			}
			if (canvas_.CheckKeyPulse(4194304))
			{
				GameForm.ModeForm = 40;
				GameForm.LoadForm(40);
			}
			else if (canvas_.CheckKeyPulse(1048576))
			{
				int h = GameForm.SeitoList[GameForm.StatusX];
				GameForm.HumanIndex = h;
				GameForm.AddKaiwa(MyFormBase.LT("<0>に留学ですか!?|向こうの学校のみんなと|仲良くなってきます!!", GameForm.SisterName[GameForm.SisterIndex]), 10, 1, 14, 4,
					GameForm.ZyuminName[GameForm.HumanZyumin[h]], GameForm.HumanFace[h], GameForm.HumanBody(h));
				GameForm.KaiwaNextAction = 3;
			}
		}

		/// <summary>
		/// 行事開催 (ModeForm 45), five events a page: up/down the row, left/right the page; ok asks for
		/// the event's leader (KaiwaNextAction 6 → ModeForm 10 FormX 3); back asks whether to skip it (caption 154).
		/// </summary>
		private void UpdateGyouzi()
		{
			if (ZenkaiForm != GameForm.ModeForm)
			{
				return;
			}
			int pages = (GameForm.ListMax - 1) / 5 + 1;
			int rows = System.Math.Min(5, GameForm.ListMax - GameForm.StatusX * 5);
			if (canvas_.CheckKeyRepeat(131072) && rows > 0)
			{
				GameForm.StatusY = (GameForm.StatusY + rows - 1) % rows;
			}
			if (canvas_.CheckKeyRepeat(524288) && rows > 0)
			{
				GameForm.StatusY = (GameForm.StatusY + 1) % rows;
			}
			if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(65536))
			{
				GameForm.StatusX = (GameForm.StatusX + (canvas_.CheckKeyRepeat(262144) ? 1 : pages - 1)) % pages;
				GameForm.StatusY = 0;
			}
			if (canvas_.CheckKeyPulse(4194304))
			{
				GameForm.ModeFormBack = 45;
				GameForm.ModeCaption = 154;
				GameForm.YesNoX = 1;
				GameForm.ModeForm = 15;
			}
			else if (canvas_.CheckKeyPulse(1048576) && GameForm.StatusX * 5 + GameForm.StatusY < GameForm.ListMax)
			{
				int z = GameForm.List[GameForm.StatusX * 5 + GameForm.StatusY];
				if (GameForm.ZyugyoHiyou[z] > GameForm.Shikin)
				{
					GameForm.AddKaiwa(MyFormBase.LT("予算が足りません…"), 45);
					return;
				}
				GameForm.ZyugyoIndex = z;
				GameForm.SaveForm(45);
				GameForm.AddKaiwa(MyFormBase.LT("<0>を開催します!!|実行委員長になる生徒を|選んで下さい。", MyFormBase.LT(GameForm.ZyugyoName[z])), 0);
				GameForm.KaiwaNextAction = 6;
			}
		}

		/// <summary>ｸﾘｱﾎﾟｲﾝﾄの計算 (ModeForm 48), three pages: once a page has shown (FormUnload), ok turns it; after the last the game goes on.</summary>
		private void UpdateClearPoint()
		{
			if (ZenkaiForm != GameForm.ModeForm || GameForm.FormUnload != 1 || !canvas_.CheckKeyPulse(1048576))
			{
				return;
			}
			GameForm.FormUnload = 0;
			GameForm.FormTime = 0;
			if (GameForm.FormX < 2)
			{
				GameForm.FormX++;
			}
			else
			{
				GameForm.FormX = 0;
				GameForm.EndingClose();
			}
		}

		/// <summary>パン食い競争 (ModeForm 51): ok jumps; once it is over (FormUnload), ok pays the catches out.</summary>
		private void UpdatePan()
		{
			if (ZenkaiForm != GameForm.ModeForm || !canvas_.CheckKeyPulse(1048576))
			{
				return;
			}
			if (GameForm.FormUnload == 1)
			{
				GameForm.EndPan();
			}
			else if (GameForm.PanJumpOn == 0)
			{
				GameForm.PanJumpOn = 1;
			}
		}
	}
}
