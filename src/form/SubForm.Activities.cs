namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Whether the keys act on the screen now on: not in the frame it was opened in (ZenkaiForm is
		/// the screen of the frame before), whose key must not act on it too.
		/// </summary>
		private bool ActKeys()
		{
			return ZenkaiForm == GameForm.ModeForm;
		}

		/// <summary>Up/down through a list of max entries shown rows at a time (StatusY the row, FormY the first shown).</summary>
		private void ActScroll(int max, int rows)
		{
			if (canvas_.CheckKeyRepeat(131072))
			{
				if (GameForm.StatusY > 0)
				{
					GameForm.StatusY--;
				}
				else if (GameForm.FormY > 0)
				{
					GameForm.FormY--;
				}
			}
			if (canvas_.CheckKeyRepeat(524288) && GameForm.FormY + GameForm.StatusY + 1 < max)
			{
				if (GameForm.StatusY < rows - 1)
				{
					GameForm.StatusY++;
				}
				else
				{
					GameForm.FormY++;
				}
			}
		}

		/// <summary>Left/right through n pages or entries (StatusX), round.</summary>
		private bool ActPage(int n)
		{
			int step = canvas_.CheckKeyRepeat(262144) ? 1 : canvas_.CheckKeyRepeat(65536) ? -1 : 0;
			if (step != 0 && n > 0)
			{
				GameForm.StatusX = (GameForm.StatusX + step + n) % n;
			}
			return step != 0;
		}

		/// <summary>生徒会室 (31): a request; ok proposes its research (32) when the points and the money suffice. Back is the generic one.</summary>
		private void UpdateKenkyuList()
		{
			if (!ActKeys())
			{
				return;
			}
			ActScroll(GameForm.KenkyuListMax, 6);
			int i = GameForm.FormY + GameForm.StatusY;
			if (canvas_.CheckKeyPulse(1048576) && i < GameForm.KenkyuListMax)
			{
				int mode = GameForm.KenkyuListMode[i];
				int index = GameForm.KenkyuListIndex[i];
				for (int k = 0; k < 3; k++)
				{
					if (GameForm.KenkyuCost(mode, index, k) > GameForm.KenkyuPoint[k])
					{
						GameForm.AddKaiwa(LT("<0>ﾎﾟｲﾝﾄが足りません", LT(GameForm.KenkyuString[k])), 31);
						return;
					}
				}
				if (GameForm.Shikin < GameForm.KenkyuCost(mode, index, 4))
				{
					GameForm.AddKaiwa(LT("研究費が足りません…"), 31);
					return;
				}
				GameForm.KenkyuMode = mode;
				GameForm.KenkyuIndex = index;
				GameForm.KentikuIndex = (mode == 0) ? index : GameForm.KentikuPointIndex[80];
				GameForm.FormPageNow = 0;
				GameForm.YesNoX = 0;
				GameForm.ModeForm = 32;
			}
		}

		/// <summary>
		/// 新しい施設を研究 (32): page 0 the proposal, はい asks caption 203 (whose yes starts it), いいえ or back
		/// return to the requests; page 1 研究完了, ok or back close it.
		/// </summary>
		private void UpdateKenkyu()
		{
			if (!ActKeys())
			{
				return;
			}
			bool ok = canvas_.CheckKeyPulse(1048576);
			bool back = canvas_.CheckKeyPulse(4194304);
			if (GameForm.FormPageNow == 1)
			{
				if (ok || back)
				{
					GameForm.FormPageNow = 0;
					GameForm.ModeForm = 0;
				}
				return;
			}
			if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(65536))
			{
				GameForm.YesNoX = 1 - GameForm.YesNoX;
			}
			if (ok && GameForm.YesNoX == 0)
			{
				GameForm.ModeFormBack = 31;
				GameForm.ModeCaption = 203;
				GameForm.ModeForm = 15;
			}
			else if (ok || back)
			{
				GameForm.ModeForm = 31;
			}
		}

		/// <summary>アイテム使用 (52 FormX 0) / アイテム制作 (52 FormX 1): left/right the item, ok uses or makes it; back returns.</summary>
		private void UpdateItem()
		{
			if (!ActKeys())
			{
				return;
			}
			ActPage(GameForm.ItemListMax);
			int item = GameForm.ItemList[GameForm.StatusX];
			if (canvas_.CheckKeyPulse(4194304))
			{
				if (GameForm.FormX == 0)
				{
					GameForm.LoadForm(10);
					GameForm.ModeForm = 10;
				}
				else
				{
					GameForm.ModeForm = 0;
				}
			}
			else if (canvas_.CheckKeyPulse(1048576) && GameForm.FormX == 1)
			{
				string refusal = GameForm.ItemMake(item);
				if (refusal != null)
				{
					GameForm.AddKaiwa(refusal, 52);
				}
				else
				{
					GameForm.ModeForm = 0;
				}
			}
			else if (canvas_.CheckKeyPulse(1048576))
			{
				GameForm.ItemIndex = item;
				if (GameForm.ItemPoint[item] == 3)
				{
					// 告白の相手: the other students (10 FormX 5)
					GameForm.SeitoListMax = 0;
					for (int h = 0; h < GameForm.HumanMax; h++)
					{
						if (GameForm.HumanEnabled[h] > 0 && GameForm.HumanSyurui[h] == 0 && h != GameForm.ItemHuman)
						{
							GameForm.SeitoList[GameForm.SeitoListMax++] = h;
						}
					}
					if (GameForm.SeitoListMax == 0)
					{
						GameForm.AddKaiwa(LT("告白する相手がいません。"), 52);
						return;
					}
					GameForm.StatusX = 0;
					GameForm.StatusY = 0;
					GameForm.FormX = 5;
					GameForm.FormY = 0;
					GameForm.FormPageNow = 0;
					GameForm.ModeForm = 10;
				}
				else if (GameForm.ItemPoint[item] == 4)
				{
					// 入部する部活 (53 FormX 2)
					GameForm.ListMax = 0;
					for (int b = 0; b < GameForm.BukatuMax; b++)
					{
						if (GameForm.BukatuEnabled[b] >= 3)
						{
							GameForm.List[GameForm.ListMax++] = b;
						}
					}
					if (GameForm.ListMax == 0)
					{
						GameForm.AddKaiwa(LT("まだ我が校には部活がありません。"), 52);
						return;
					}
					GameForm.SaveForm(52);
					GameForm.StatusX = 0;
					GameForm.StatusY = 0;
					GameForm.FormX = 2;
					GameForm.FormY = 0;
					GameForm.ModeForm = 53;
				}
				else if (GameForm.ItemPoint[item] == 2)
				{
					// 進路変更 (49): the careers known
					GameForm.ListMax = 0;
					for (int d = 0; d < GameForm.DreamMax; d++)
					{
						if (GameForm.DreamPoint[d] != 0 && GameForm.DreamEnabled[d] >= 2 && GameForm.DreamSyurui[d] <= 1)
						{
							GameForm.List[GameForm.ListMax++] = d;
						}
					}
					GameForm.SaveForm(52);
					GameForm.HumanIndex = GameForm.ItemHuman;
					GameForm.StatusY = 0;
					GameForm.FormY = 0;
					GameForm.ModeForm = 49;
				}
				else
				{
					GameForm.ItemUse();
				}
			}
		}

		/// <summary>
		/// 部活動 (53): left/right the club, up/down its pages (data, members). Ok: FormX 0 enters a
		/// tournament, 1 gives the club a room that has none (shown when there is one and the club has no
		/// room), 2 the item's student joins (入部届). Back returns.
		/// </summary>
		private void UpdateBukatu()
		{
			if (!ActKeys())
			{
				return;
			}
			if (ActPage(GameForm.ListMax))
			{
				GameForm.FormY = 0;
			}
			int b = GameForm.List[GameForm.StatusX];
			if (GameForm.FormX != 2)
			{
				GameForm.FormX = (GameForm.BukatuRoom(b) == 0 && GameForm.BukatuRoom(-1) > 0) ? 1 : 0;
			}
			GameForm.BukatuMember(b);
			if (canvas_.CheckKeyRepeat(131072) && GameForm.FormY > 0)
			{
				GameForm.FormY--;
			}
			if (canvas_.CheckKeyRepeat(524288) && GameForm.FormY < (GameForm.SeitoListMax - 1) / 6 + 1)
			{
				GameForm.FormY++;
			}
			if (canvas_.CheckKeyPulse(4194304))
			{
				if (GameForm.FormX == 2)
				{
					GameForm.LoadForm(52);
					GameForm.ModeForm = 52;
				}
				else
				{
					GameForm.ModeForm = 0;
				}
			}
			else if (canvas_.CheckKeyPulse(1048576) && GameForm.FormY == 0)
			{
				if (GameForm.FormX == 0)
				{
					string refusal = GameForm.BukatuTaikai(b);
					if (refusal != null)
					{
						GameForm.AddKaiwa(refusal, 53);
					}
				}
				else if (GameForm.FormX == 1)
				{
					GameForm.BukatuRoomSet(b);
				}
				else if (GameForm.HumanBukatu[GameForm.ItemHuman] == b)
				{
					GameForm.AddKaiwa(LT("既に<0>に所属しています。", LT(GameForm.BukatuName[b])), 53);
				}
				else
				{
					GameForm.HumanBukatu[GameForm.ItemHuman] = b;
					GameForm.ItemUse();
				}
			}
		}

		/// <summary>
		/// アイテム使用 (54): once the effect shows (FormUnload), ok or back close it: the confession
		/// scene after ラブレター, else the student's page again.
		/// </summary>
		private void UpdateItemUse()
		{
			if (!ActKeys() || GameForm.FormTime < 45 || GameForm.FormUnload == 0)
			{
				return;
			}
			if (canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyPulse(4194304))
			{
				GameForm.FormUnload = 0;
				if (GameForm.ItemPoint[GameForm.ItemIndex] == 3)
				{
					GameForm.CallKokuhaku(GameForm.ItemHuman, GameForm.ItemKokuhakuHuman);
					return;
				}
				GameForm.LoadForm(10);
				GameForm.SeitoList[0] = GameForm.ItemHuman;
				GameForm.SeitoListMax = 1;
				GameForm.StatusX = 0;
				GameForm.ModeForm = 10;
			}
		}

		/// <summary>
		/// 学科課題 (39): up/down the course; ok on page 0 chooses its challenger among the students, on
		/// page 1 (from a student's page) challenges with that student (10 FormX 4). Back returns.
		/// </summary>
		private void UpdateKadai()
		{
			if (!ActKeys())
			{
				return;
			}
			ActScroll(GameForm.ListMax, 5);
			int i = GameForm.FormY + GameForm.StatusY;
			if (canvas_.CheckKeyPulse(4194304))
			{
				if (GameForm.FormPageNow == 1)
				{
					GameForm.LoadForm(10);
					GameForm.ModeForm = 10;
				}
				else
				{
					GameForm.ModeForm = 0;
				}
			}
			else if (canvas_.CheckKeyPulse(1048576) && i < GameForm.ListMax)
			{
				int k = GameForm.List[i];
				if (GameForm.KadaiLevelNow[k] >= 5)
				{
					GameForm.AddKaiwa(LT("このコースの課題は全て習得が完了しました。"), 39);
					return;
				}
				if (GameForm.FormPageNow == 0)
				{
					GameForm.SeitoListMax = 0;
					for (int h = 0; h < GameForm.HumanMax; h++)
					{
						if (GameForm.HumanEnabled[h] > 0 && GameForm.HumanSyurui[h] == 0)
						{
							GameForm.SeitoList[GameForm.SeitoListMax++] = h;
						}
					}
					if (GameForm.SeitoListMax == 0)
					{
						GameForm.AddKaiwa(LT("挑戦できる生徒がいません。"), 39);
						return;
					}
				}
				GameForm.KadaiIndex = k;
				GameForm.SaveForm(39);
				if (GameForm.FormPageNow == 1)
				{
					GameForm.LoadForm(10);
				}
				else
				{
					GameForm.StatusX = 0;
				}
				GameForm.StatusY = 0;
				GameForm.FormX = 4;
				GameForm.FormY = 0;
				GameForm.FormPageNow = 0;
				GameForm.ModeForm = 10;
			}
		}

		/// <summary>
		/// クラスの生徒 (44): left/right the class room, up/down its seats and 特別授業を行う, the track key
		/// switches scores and parameters. Ok on a student opens the student's page, on the button the
		/// lessons (30). Back is the generic one.
		/// </summary>
		private void UpdateClass()
		{
			if (!ActKeys())
			{
				return;
			}
			ActPage(GameForm.TClassListMax);
			GameForm.BillIndex = GameForm.TClassList[GameForm.StatusX];
			if (canvas_.CheckKeyRepeat(131072))
			{
				GameForm.StatusY = (GameForm.StatusY + 4) % 5;
			}
			if (canvas_.CheckKeyRepeat(524288))
			{
				GameForm.StatusY = (GameForm.StatusY + 1) % 5;
			}
			if (canvas_.CheckKeyPulse(2097152))
			{
				GameForm.FormX = 1 - GameForm.FormX;
			}
			if (!canvas_.CheckKeyPulse(1048576))
			{
				return;
			}
			int[] seat = GameForm.BillHuman[GameForm.BillIndex];
			if (GameForm.StatusY == 4)
			{
				GameForm.ListMax = 0;
				for (int z = 0; z < GameForm.ZyugyoMax; z++)
				{
					if (GameForm.ZyugyoEnabled[z] == 2 && GameForm.ZyugyoSyurui[z] == 0 && GameForm.ZyugyoRank[z] <= GameForm.SchoolStar)
					{
						GameForm.List[GameForm.ListMax++] = z;
					}
				}
				GameForm.SaveForm(44);
				GameForm.StatusX = 0;
				GameForm.StatusY = 0;
				GameForm.ModeForm = 30;
			}
			else if (GameForm.StatusY < seat.Length && seat[GameForm.StatusY] >= 0)
			{
				GameForm.SaveForm(44);
				GameForm.SeitoListMax = 0;
				foreach (int h in seat)
				{
					if (h >= 0)
					{
						if (h == seat[GameForm.StatusY])
						{
							GameForm.StatusX = GameForm.SeitoListMax;
						}
						GameForm.SeitoList[GameForm.SeitoListMax++] = h;
					}
				}
				GameForm.StatusY = 0;
				GameForm.FormX = 0;
				GameForm.FormY = 0;
				GameForm.FormPageNow = 0;
				GameForm.FormZyuminBack = 44;
				GameForm.ModeForm = 10;
			}
		}

		/// <summary>特別授業 (30): left/right the page, up/down the lesson; ok gives it to the class; back returns to the class (44).</summary>
		private void UpdateZyugyo()
		{
			if (!ActKeys())
			{
				return;
			}
			if (ActPage((GameForm.ListMax - 1) / 5 + 1))
			{
				GameForm.StatusY = 0;
			}
			int rows = System.Math.Min(5, GameForm.ListMax - GameForm.StatusX * 5);
			if (canvas_.CheckKeyRepeat(131072) && GameForm.StatusY > 0)
			{
				GameForm.StatusY--;
			}
			if (canvas_.CheckKeyRepeat(524288) && GameForm.StatusY < rows - 1)
			{
				GameForm.StatusY++;
			}
			if (canvas_.CheckKeyPulse(4194304))
			{
				GameForm.LoadForm(44);
				GameForm.ModeForm = 44;
			}
			else if (canvas_.CheckKeyPulse(1048576) && GameForm.StatusY < rows)
			{
				string refusal = GameForm.ZyugyoStart(GameForm.List[GameForm.StatusX * 5 + GameForm.StatusY]);
				if (refusal != null)
				{
					GameForm.AddKaiwa(refusal, 30);
				}
			}
		}
	}
}
