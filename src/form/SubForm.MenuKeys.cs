/*
 * Handles one call's worth of key input for the in-game sub-menu and for the numbered form
 * screens, chosen by the static GameForm fields ModeMenu, ModeForm and MainMode. Each handler
 * polls canvas_ by numeric key code and writes back into those same static fields, so one screen
 * passes control to the next just by setting ModeForm, often calling SaveForm with its own mode
 * before leaving and LoadForm with the mode it returns to. Shared arrays such as List, SeitoList,
 * ItemList and TList are rebuilt by whichever screen opens the next one. Work that must wait until
 * a conversation or event has been read is queued in fields such as KaiwaNextAction,
 * KaiwaNextShikin, KaiwaNextKenkyu and EventActionMode, and modes 14 and 25 run it when they
 * finish. Every path returns true except the confirm of caption 150, which returns the result of
 * RemoveAllForms.
 */
using System;
using java.lang;
using kairo.common.cfg;
using kairo.unity.ui;
using kairo.unity.util;
namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// The menu block and most ModeForm blocks return as soon as they have run, so the order of
		/// the checks below decides which handler acts when several flags are set in the same call.
		/// Keys are identified only by their numeric codes, passed to CheckKeyRepeat, CheckKeyPulse
		/// or CheckKeyState.
		/// </summary>
		public bool Update1()
		{
			// Forms are redrawn before any input is read, for the open menu, for mode 1 and for
			// mode 16.
			if (GameForm.ModeMenu == 1)
			{
				this.formMan_.DrawAllForms();
			}
			if (GameForm.ModeForm == 1)
			{
				this.formMan_.DrawAllForms();
			}
			if (GameForm.ModeForm == 16)
			{
				this.formMan_.DrawAllForms();
			}
			// The sub-menu takes input only while no form is open. MenuSubY picks one of six
			// entries; adding 5 modulo 6 steps back with wrap-around (0 + 5 gives 5) and adding 1
			// steps forward (5 + 1 gives 0).
			if (GameForm.ModeMenu == 1 && GameForm.ModeForm == 0)
			{
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					GameForm.MenuSubY = (GameForm.MenuSubY + 5) % 6;
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					GameForm.MenuSubY = (GameForm.MenuSubY + 1) % 6;
				}
				// Soft label 11 opens GameDefines.URL_SITE without leaving the menu.
				if (this.apdat_.IsPushSoftLabel(11))
				{
					Canvas.OpenBrowser(GameDefines.URL_SITE);
				}
				if (this.canvas_.CheckKeyPulse(4194304))
				{
					GameForm.ModeMenu = 0;
					GameForm.KeyPress = 0;
				}
				// Either of these two keys confirms the highlighted entry.
				if (this.canvas_.CheckKeyRepeat(1048576) || this.canvas_.CheckKeyRepeat(262144))
				{
					GameForm.MenuSubTime = 0;
					// Each sub-screen writes its last cursor row into MenuZenkaiY at the index of
					// its menu entry (mode 19 writes 1, mode 17 writes 2, mode 8 writes 3, mode 6
					// writes 5), so reopening an entry starts on the row picked last time. The
					// entry's MenuNew flag is cleared when it is opened.
					GameForm.StatusY = GameForm.MenuZenkaiY[GameForm.MenuSubY];
					GameForm.MenuNew[GameForm.MenuSubY] = 0;
					// Entry 0 opens mode 1 straight on its item grid (FormY 1), first tab, first
					// row, with StatusY overwritten to 0, and unlike entries 1, 2, 3 and 5 it also
					// closes the menu.
					if (GameForm.MenuSubY == 0)
					{
						GameForm.ModeMenu = 0;
						GameForm.FormX = 0;
						GameForm.FormY = 1;
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
						GameForm.MenuTime[1] = 0;
						GameForm.FormPageNow = 0;
						GameForm.KentikuHanten = -1;
						GameForm.ModeForm = 1;
					}
					if (GameForm.MenuSubY == 1)
					{
						GameForm.ModeForm = 19;
					}
					if (GameForm.MenuSubY == 2)
					{
						GameForm.ModeForm = 17;
					}
					if (GameForm.MenuSubY == 3)
					{
						GameForm.ModeForm = 8;
					}
					// Entry 4 opens the free-scrolling map mode 16 and closes the menu, with
					// RefreshMode zeroed first.
					if (GameForm.MenuSubY == 4)
					{
						GameForm.RefreshMode = 0;
						GameForm.ModeMenu = 0;
						GameForm.ModeForm = 16;
					}
					if (GameForm.MenuSubY == 5)
					{
						GameForm.ModeForm = 6;
					}
				}
				// The keys wrap MenuSubY before the selection code reads it; this keeps any other
				// value inside 0..5 too.
				if (GameForm.MenuSubY < 0)
				{
					GameForm.MenuSubY = 5;
				}
				if (GameForm.MenuSubY > 5)
				{
					GameForm.MenuSubY = 0;
				}
				return true;
			}
			if (GameForm.ModeForm > 0)
			{
				// An open form whose mode is not in this list closes on key 4194304 here, together
				// with the menu, and the method returns before that form's own block runs. Modes
				// in the list, such as 6, 9, 15 and 22, deal with that key in their own blocks.
				// Modes 7, 13 and 21 depend on this check, because their blocks below never read
				// the key.
				bool keepsBackKey = GameForm.ModeForm == 1 || GameForm.ModeForm == 6 || GameForm.ModeForm == 8 || GameForm.ModeForm == 9 || GameForm.ModeForm == 10 || GameForm.ModeForm == 11 || GameForm.ModeForm == 12 || GameForm.ModeForm == 14 || GameForm.ModeForm == 15 || GameForm.ModeForm == 16 || GameForm.ModeForm == 17 || GameForm.ModeForm == 18 || GameForm.ModeForm == 19 || GameForm.ModeForm == 22 || GameForm.ModeForm == 23 || GameForm.ModeForm == 25 || GameForm.ModeForm == 26 || GameForm.ModeForm == 27 || GameForm.ModeForm == 28 || GameForm.ModeForm == 30 || GameForm.ModeForm == 32 || GameForm.ModeForm == 33 || GameForm.ModeForm == 34 || GameForm.ModeForm == 35 || GameForm.ModeForm == 37 || GameForm.ModeForm == 38 || GameForm.ModeForm == 39 || GameForm.ModeForm == 41 || GameForm.ModeForm == 45 || GameForm.ModeForm == 46 || GameForm.ModeForm == 47 || GameForm.ModeForm == 48 || GameForm.ModeForm == 49 || GameForm.ModeForm == 50 || GameForm.ModeForm == 51 || GameForm.ModeForm == 52 || GameForm.ModeForm == 53 || GameForm.ModeForm == 54 || GameForm.ModeForm == 55 || GameForm.ModeForm == 91 || GameForm.ModeForm == 99 || GameForm.ModeForm == 100;
				if (!keepsBackKey && this.canvas_.CheckKeyPulse(4194304))
				{
					GameForm.ModeForm = 0;
					GameForm.ModeMenu = 0;
					GameForm.KeyTime = -999;
					return true;
				}
			}
			// MainMode 99 shifts DebugHumanPataX and DebugHumanPataY by one per key and leaves on
			// 4194304. It does not return, so the form handling below still runs in the same call.
			if (GameForm.MainMode == 99)
			{
				if (this.canvas_.CheckKeyRepeat(262144))
				{
					GameForm.DebugHumanPataX++;
				}
				if (this.canvas_.CheckKeyRepeat(65536))
				{
					GameForm.DebugHumanPataX--;
				}
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					GameForm.DebugHumanPataY--;
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					GameForm.DebugHumanPataY++;
				}
				if (this.canvas_.CheckKeyPulse(4194304))
				{
					GameForm.MainMode = 0;
				}
			}
			// Mode 1 has two levels: FormY 0 is a row of three tabs in FormX, and FormY 1 is a
			// grid of two columns (StatusX) by three visible rows (StatusY), scrolled by
			// FormPageNow, which counts rows rather than pages. The entry is List[FormPageNow * 2
			// + StatusY * 2 + StatusX]; FormPageNow 1, row 2, column 1 gives 2 + 4 + 1 = 7.
			if (GameForm.ModeForm == 1)
			{
				this.formMan_.DrawAllForms();
				if (GameForm.FormY == 0)
				{
					// Changing tab resets FormPageNow so a new tab always starts at its first row.
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						GameForm.FormX++;
						if (GameForm.FormX > 2)
						{
							GameForm.FormX = 0;
						}
						GameForm.FormPageNow = 0;
					}
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						GameForm.FormX--;
						if (GameForm.FormX < 0)
						{
							GameForm.FormX = 2;
						}
						GameForm.FormPageNow = 0;
					}
					if (this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.ModeForm = 0;
						GameForm.KeyTime = -999;
					}
					if (this.canvas_.CheckKeyPulse(1048576) || this.canvas_.CheckKeyRepeat(524288))
					{
						GameForm.FormY = 1;
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
					}
				}
				else if (GameForm.FormY == 1)
				{
					// Stepping right past column 1 moves to the next tab (2 wraps to 0) and to the
					// grid's top-left; stepping left past column 0 lands on column 1, row 0 of the
					// previous tab.
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						GameForm.StatusX++;
						if (GameForm.StatusX > 1)
						{
							GameForm.StatusX = 0;
							GameForm.StatusY = 0;
							GameForm.FormPageNow = 0;
							GameForm.FormX++;
							if (GameForm.FormX > 2)
							{
								GameForm.FormX = 0;
							}
						}
					}
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						GameForm.StatusX--;
						if (GameForm.StatusX < 0)
						{
							GameForm.StatusX = 1;
							GameForm.StatusY = 0;
							GameForm.FormPageNow = 0;
							GameForm.FormX--;
							if (GameForm.FormX < 0)
							{
								GameForm.FormX = 2;
							}
						}
					}
					// Moving above row 0 or below row 2 keeps the cursor on the edge row and
					// scrolls instead, with FormPageNow held within 0..FormPageMax.
					if (this.canvas_.CheckKeyRepeat(131072))
					{
						GameForm.StatusY--;
						if (GameForm.StatusY < 0)
						{
							GameForm.StatusY = 0;
							if (GameForm.FormPageNow > 0)
							{
								GameForm.FormPageNow--;
							}
						}
					}
					if (this.canvas_.CheckKeyRepeat(524288))
					{
						GameForm.StatusY++;
						if (GameForm.StatusY > 2)
						{
							GameForm.StatusY = 2;
							if (GameForm.FormPageNow < GameForm.FormPageMax)
							{
								GameForm.FormPageNow++;
							}
						}
					}
					if (this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.ModeForm = 0;
						GameForm.KeyTime = -999;
					}
					// This key works only on tabs 1 and 2 and only when the computed index is
					// below ListMax. Entries whose KentikuMode is 1, or whose KentikuPoint is 11,
					// show a capacity message; any other entry sets KentikuIndex and opens mode
					// 47.
					if (this.canvas_.CheckKeyPulse(2097152) && GameForm.FormX > 0 && GameForm.ListMax > GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX)
					{
						GameForm.KentikuIndex = GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX];
						GameForm.Print(string.Concat(new object[]
						{
							GameForm.KentikuPoint[GameForm.KentikuIndex],
							" ",
							GameForm.KentikuIndex
						}));
						if (GameForm.KentikuMode[GameForm.KentikuIndex] == 1)
						{
							GameForm.AddKaiwa(MyFormBase.LT("ひとつの教室に生徒を4人まで所属させることが出来ます。"), GameForm.ModeForm);
						}
						else if (GameForm.KentikuPoint[GameForm.KentikuIndex] == 11)
						{
							GameForm.AddKaiwa(MyFormBase.LT("ひとつの職員室に教員を4人まで所属させることが出来ます。"), GameForm.ModeForm);
						}
						else
						{
							GameForm.ModeForm = 47;
						}
					}
					// Confirm starts placing the selected entry on the map: all MessageTime timers
					// are cleared, PointerMode 1 takes the entry's KentikuPoint as PointerIndex,
					// SetCursorCamera moves the camera, and the menu and form close. The index is
					// checked against ListMax as above, but on any tab.
					if (this.canvas_.CheckKeyPulse(1048576) && GameForm.ListMax > GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX)
					{
						for (int i = 0; i < GameForm.MessageTime.Length; i++)
						{
							GameForm.MessageTime[i] = 0;
						}
						GameForm.KentikuStep = 0;
						GameForm.PointerMode = 1;
						GameForm.PointerIndex = (int)GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]];
						GameForm.MapDrawFlag = 0;
						GameForm.SetCursorCamera();
						GameForm.ModeForm = 0;
						GameForm.ModeMenu = 0;
						GameForm.KeyPress = 0;
						// Two one-time hints follow, each marked by setting a save_.ints flag to
						// 1: ints[4] for PointerIndex 1 or 51..60, and otherwise ints[5] for any
						// PointerIndex except 2. Because of the else, the second hint is not
						// checked in a call that shows the first.
						if (this.apdat_.save_.ints[4] == 0 && (GameForm.PointerIndex == 1 || (GameForm.PointerIndex >= 51 && GameForm.PointerIndex <= 60)))
						{
							this.apdat_.save_.ints[4] = 1;
							GameForm.AddKaiwa(MyFormBase.LT("これから通路を敷きます!!|敷き始めたい場所をタッチで決めると、そのままドラッグで通路を伸ばせます。"), GameForm.ModeForm);
						}
						else if (this.apdat_.save_.ints[5] == 0 && GameForm.PointerIndex != 2)
						{
							this.apdat_.save_.ints[5] = 1;
							GameForm.AddKaiwa(MyFormBase.LT("画面をスクロールしながら建てる場所を選びます。建物をタッチしながら動かせば細かい調整もできます。"), GameForm.ModeForm);
						}
					}
				}
				return true;
			}
			// Mode 6 is a five-row list, StatusY 0..4 with wrap-around. Back or key 65536 leaves,
			// but the confirm keys are tested afterwards, so in a call where both fire the
			// ModeForm set by the confirm branch is the one that remains.
			if (GameForm.ModeForm == 6)
			{
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					GameForm.StatusY--;
					if (GameForm.StatusY < 0)
					{
						GameForm.StatusY = 4;
					}
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					GameForm.StatusY++;
					if (GameForm.StatusY > 4)
					{
						GameForm.StatusY = 0;
					}
				}
				// Key 2097152 opens GameDefines.URL_SITE from this screen as well.
				if (this.canvas_.CheckKeyPulse(2097152))
				{
					Canvas.OpenBrowser(GameDefines.URL_SITE);
				}
				if (this.canvas_.CheckKeyPulse(4194304) || this.canvas_.CheckKeyRepeat(65536))
				{
					GameForm.ModeForm = 0;
					GameForm.KeyPress = 0;
					GameForm.KeyTime = -999;
				}
				if (this.canvas_.CheckKeyPulse(1048576) || this.canvas_.CheckKeyRepeat(262144))
				{
					GameForm.MenuZenkaiY[5] = GameForm.StatusY;
					// Row 0 saves the game. On success a notice opens as mode 15 with caption 51
					// and ModeFormBack 0; if SaveGame throws, the exception is logged only when
					// Config.PRINT is set and this screen stays open.
					if (GameForm.StatusY == 0)
					{
						try
						{
							this.apdat_.SaveGame();
							Log.Info("セーブ完了", null);
							GameForm.ModeFormBack = 0;
							GameForm.ModeForm = 15;
							GameForm.ModeCaption = 51;
							GameForm.ModeMenu = 0;
						}
						catch (System.Exception e)
						{
							if (Config.PRINT)
							{
								Log.Info(e);
							}
						}
					}
					else if (GameForm.StatusY == 1)
					{
						// Row 1 opens the settings screen, mode 9, with its cursor select_ on the
						// first item and StatusY reset.
						this.select_ = 0;
						GameForm.StatusY = 0;
						GameForm.ModeForm = 9;
						GameForm.ModeMenu = 0;
					}
					else if (GameForm.StatusY == 2)
					{
						// Row 2 loads event image 18 and opens the help pages of mode 7 at page 0.
						GameForm.Event_init(18);
						GameForm.imgEvent[0] = this.apdat_.resEvent_.img[18];
						GameForm.HelpX = 0;
						GameForm.ModeForm = 7;
						GameForm.ModeMenu = 0;
					}
					else if (GameForm.StatusY == 3)
					{
						// Row 3 is refused in the trial build, which keeps ModeMenu at 1 and shows
						// a message; otherwise HiScoreSave runs before mode 91 opens with event
						// image 16.
						if (Config.TRIAL_VERSION)
						{
							GameForm.ModeMenu = 1;
							GameForm.AddKaiwa("ハイスコア機能は正式版でご利用いただけます!!", GameForm.ModeForm);
						}
						else
						{
							GameForm.HiScoreSave();
							GameForm.imgEvent[2] = this.apdat_.resEvent_.img[16];
							GameForm.ModeForm = 91;
							GameForm.StatusX = 0;
							GameForm.ModeMenu = 0;
						}
					}
					else if (GameForm.StatusY == 4)
					{
						// Row 4 asks with caption 150. YesNoX starts at 1, the choice that returns
						// to ModeFormBack, so a plain confirm does nothing; moving to 0 and
						// confirming makes mode 15 return RemoveAllForms().
						GameForm.YesNoX = 1;
						GameForm.ModeFormBack = 0;
						GameForm.ModeForm = 15;
						GameForm.ModeCaption = 150;
						GameForm.ModeMenu = 0;
					}
				}
				return true;
			}
			// Mode 7 pages HelpX through 0..31, wrapping both ways, and key 1048576 also advances.
			// Closing is left to the check near the top, because 7 is not in keepsBackKey.
			if (GameForm.ModeForm == 7)
			{
				if (this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyPulse(1048576))
				{
					GameForm.HelpX++;
				}
				if (this.canvas_.CheckKeyRepeat(65536))
				{
					GameForm.HelpX--;
				}
				if (GameForm.HelpX > 31)
				{
					GameForm.HelpX = 0;
				}
				if (GameForm.HelpX < 0)
				{
					GameForm.HelpX = 31;
				}
				return true;
			}
			// Mode 8 is another five-row list, and each row fills List for the screen it opens.
			// Mode 12 reads FormPageNow as the kind of list shown, not as a page: 0 people from
			// CallSchoolHumanList, 3 filtered Kentiku entries, 4 the Bill entries of one
			// KentikuIndex, 5 humans with HumanSyurui 1, 6 the ranked list from mode 13.
			if (GameForm.ModeForm == 8)
			{
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					GameForm.StatusY--;
					if (GameForm.StatusY < 0)
					{
						GameForm.StatusY = 4;
					}
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					GameForm.StatusY++;
					if (GameForm.StatusY > 4)
					{
						GameForm.StatusY = 0;
					}
				}
				if (this.canvas_.CheckKeyPulse(4194304) || this.canvas_.CheckKeyRepeat(65536))
				{
					GameForm.ModeForm = 0;
					GameForm.KeyPress = 0;
					GameForm.KeyTime = -999;
				}
				if (this.canvas_.CheckKeyPulse(1048576) || this.canvas_.CheckKeyRepeat(262144))
				{
					GameForm.MenuZenkaiY[3] = GameForm.StatusY;
					if (GameForm.StatusY == 0)
					{
						// Row 0 copies the CallListMax entries returned by CallSchoolHumanList(0)
						// into both List and SeitoList, so an index into one is valid in the
						// other. An empty result shows a message and stays on this screen.
						GameForm.CallList = GameForm.CallSchoolHumanList(0);
						GameForm.ListMax = 0;
						for (int i = 0; i < GameForm.CallListMax; i++)
						{
							GameForm.List[GameForm.ListMax++] = GameForm.CallList[i];
						}
						GameForm.SeitoListMax = 0;
						for (int i = 0; i < GameForm.CallListMax; i++)
						{
							GameForm.SeitoList[GameForm.SeitoListMax++] = GameForm.CallList[i];
						}
						if (GameForm.ListMax == 0)
						{
							GameForm.AddKaiwa(MyFormBase.LT("生徒が一人もいません…|このままではわが校の先行きは大変暗いです。/急いで教室を建て魅力的な学校にしましょう!!"), 0);
						}
						else
						{
							GameForm.FormX = 0;
							GameForm.FormY = 0;
							GameForm.StatusY = 0;
							GameForm.FormPageNow = 0;
							GameForm.ModeForm = 12;
						}
					}
					else if (GameForm.StatusY == 1)
					{
						// Row 1 lists enabled humans with HumanSyurui 1 in index order; mode 12
						// page 5 rebuilds SeitoList with the same filter on confirm. This row
						// opens the list even when it is empty.
						GameForm.ListMax = 0;
						for (int i = 0; i < GameForm.HumanMax; i++)
						{
							if (GameForm.HumanEnabled[i] > 0 && GameForm.HumanSyurui[i] == 1)
							{
								GameForm.List[GameForm.ListMax++] = i;
							}
						}
						GameForm.FormX = 0;
						GameForm.FormY = 0;
						GameForm.StatusY = 0;
						GameForm.FormPageNow = 5;
						GameForm.ModeFormBack = 0;
						GameForm.ModeForm = 12;
					}
					else if (GameForm.StatusY == 2)
					{
						// Row 2 calls CheckSchool first, then keeps entries whose KentikuPointMax
						// for their KentikuPoint is positive and whose KentikuMode is 1, 2, 3, 6,
						// 7 or 8. The back key of mode 12 page 4 repeats exactly this filter.
						GameForm.CheckSchool();
						GameForm.ListMax = 0;
						for (int i = 0; i < GameForm.KentikuMax; i++)
						{
							if (GameForm.KentikuPointMax[(int)GameForm.KentikuPoint[i]] > 0 && (GameForm.KentikuMode[i] == 1 || GameForm.KentikuMode[i] == 2 || GameForm.KentikuMode[i] == 3 || GameForm.KentikuMode[i] == 6 || GameForm.KentikuMode[i] == 7 || GameForm.KentikuMode[i] == 8))
							{
								GameForm.List[GameForm.ListMax++] = i;
							}
						}
						GameForm.FormX = 0;
						GameForm.FormY = 0;
						GameForm.StatusY = 0;
						GameForm.FormPageNow = 3;
						GameForm.ModeForm = 12;
					}
					else if (GameForm.StatusY == 3)
					{
						GameForm.FormX = 0;
						GameForm.FormY = 0;
						GameForm.ModeForm = 21;
					}
					else if (GameForm.StatusY == 4)
					{
						// Row 4 lists entries with SenmonEnabled 1 and opens mode 42, or shows a
						// message when there are none.
						GameForm.ListMax = 0;
						for (int i = 0; i < GameForm.SenmonMax; i++)
						{
							if (GameForm.SenmonEnabled[i] == 1)
							{
								GameForm.List[GameForm.ListMax++] = i;
							}
						}
						if (GameForm.ListMax == 0)
						{
							GameForm.AddKaiwa(MyFormBase.LT("見れる辞典がありません…"), 0);
						}
						else
						{
							GameForm.FormTime = 0;
							GameForm.StatusX = 0;
							GameForm.StatusY = 0;
							GameForm.FormX = 0;
							GameForm.FormY = 0;
							GameForm.ModeForm = 42;
						}
					}
					// ModeMenu is cleared whichever row was chosen, including rows that only
					// showed a message.
					GameForm.ModeMenu = 0;
				}
				return true;
			}
			// Mode 9 edits settings. select_ indexes the parallel tables CONFIG_NAMES,
			// CONFIG_VALUES, CONFIG_VALUE_MAX and CONFIG_VALUE_REVERSE; frame_ cycles 0..19 and
			// ModeFormZenkai is set to -1 on every call.
			if (GameForm.ModeForm == 9)
			{
				this.frame_ = (this.frame_ + 1) % 20;
				GameForm.ModeFormZenkai = -1;
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					// Adding Length before the modulo steps back without going negative: select_ 0
					// with six names gives 5. The CONFIG_CURRENCY item is skipped in both
					// directions unless the language code is ja-JP or en-US.
					this.select_ = (this.select_ - 1 + CONFIG_NAMES.Length) % CONFIG_NAMES.Length;
					if (Language.GetLanguageCode() != "ja-JP" && Language.GetLanguageCode() != "en-US" && this.select_ == CONFIG_CURRENCY)
					{
						this.select_--;
					}
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					this.select_ = (this.select_ + 1) % CONFIG_NAMES.Length;
					if (Language.GetLanguageCode() != "ja-JP" && Language.GetLanguageCode() != "en-US" && this.select_ == CONFIG_CURRENCY)
					{
						this.select_++;
					}
				}
				// The stored value is turned into a list position: reversed items swap 0 and 1,
				// and the orientation item maps a stored -1 to position 0 and any other stored
				// value to position 1.
				int valueIndex = base.GetTouchValue(CONFIG_VALUES[this.select_], 0);
				if (CONFIG_VALUE_REVERSE[this.select_])
				{
					valueIndex = (valueIndex + 1) % 2;
				}
				if (this.select_ == CONFIG_ORIENTATION)
				{
					if (valueIndex == -1)
					{
						valueIndex = 0;
					}
					else
					{
						valueIndex = 1;
					}
				}
				// oldValueIndex keeps the index from before editing, so the value is written back only when
				// a key actually changed it.
				int oldValueIndex = valueIndex;
				// Editing is blocked for CONFIG_SPEED while sysSave_.ints[11] is 0 and for
				// CONFIG_ORIENTATION in the trial build. Otherwise the position wraps within
				// CONFIG_VALUE_MAX; with a maximum of 3, position 0 stepped back becomes 2.
				if (this.select_ != CONFIG_SPEED || this.apdat_.sysSave_.ints[11] != 0)
				{
					if (this.select_ != CONFIG_ORIENTATION || !Config.TRIAL_VERSION)
					{
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							valueIndex = (valueIndex - 1 + CONFIG_VALUE_MAX[this.select_]) % CONFIG_VALUE_MAX[this.select_];
						}
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							valueIndex = (valueIndex + 1) % CONFIG_VALUE_MAX[this.select_];
						}
					}
				}
				// Writing back undoes the mapping: reversed items swap 0 and 1 again, orientation
				// position 0 stores -1 and position 1 stores app_.GetOrientation(). Example: a
				// reversed item stored as 1 shows as position 0, one step right gives 1, and 0 is
				// stored.
				if (oldValueIndex != valueIndex)
				{
					if (CONFIG_VALUE_REVERSE[this.select_])
					{
						valueIndex = (valueIndex + 1) % 2;
					}
					if (this.select_ == CONFIG_ORIENTATION)
					{
						if (valueIndex == 0)
						{
							valueIndex = -1;
						}
						else
						{
							valueIndex = this.app_.GetOrientation();
						}
					}
					base.SetTouchValue(CONFIG_VALUES[this.select_], valueIndex);
				}
				// Leaving saves the system settings; a failed SaveSystem is logged only under
				// Config.PRINT, and the screen closes either way.
				if (this.canvas_.CheckKeyPulse(4194304))
				{
					try
					{
						this.apdat_.SaveSystem();
					}
					catch (System.Exception e)
					{
						if (Config.PRINT)
						{
							Log.Info(e);
						}
					}
					GameForm.ModeForm = 0;
					return true;
				}
				return true;
			}
			else if (GameForm.ModeForm == 10)
			{
				// Mode 10 shows one person from SeitoList, picked by StatusX. On FormPageNow 0,
				// FormX selects the action set (0, 1, 3, 4 or 5); FormX 1 is opened by
				// EventActionMode 2 and FormX 3 by KaiwaNextAction 6. FormPageNow 1 is opened from
				// modes 11 and 12 for HumanSyurui 1 people.
				if (GameForm.FormPageNow == 0)
				{
					if (GameForm.FormX == 0)
					{
						// StatusX wraps over 0..SeitoListMax - 1, with the bound cast to sbyte
						// like StatusX. FormTime2 restarts only when there is more than one person
						// to switch between.
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							if (GameForm.SeitoListMax > 1)
							{
								GameForm.FormTime2 = 0;
							}
							GameForm.StatusX += 1;
							if (GameForm.StatusX > (sbyte)(GameForm.SeitoListMax - 1))
							{
								GameForm.StatusX = 0;
							}
						}
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							if (GameForm.SeitoListMax > 1)
							{
								GameForm.FormTime2 = 0;
							}
							GameForm.StatusX -= 1;
							if (GameForm.StatusX < 0)
							{
								GameForm.StatusX = (sbyte)(GameForm.SeitoListMax - 1);
							}
						}
						// After a horizontal step the person is read again: HumanIndex from
						// SeitoList, ZyuminIndex from HumanZyumin, and FriendList rebuilt from
						// enabled humans other than HumanIndex whose HumanFriend entry is
						// positive. FormX 3, 4 and 5 repeat this block.
						if (this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(65536))
						{
							GameForm.HumanIndex = GameForm.SeitoList[GameForm.StatusX];
							GameForm.ZyuminIndex = (int)GameForm.HumanZyumin[GameForm.HumanIndex];
							GameForm.FriendListMax = 0;
							for (int i = 0; i < GameForm.HumanMax; i++)
							{
								if (GameForm.HumanIndex != i && GameForm.HumanEnabled[i] > 0 && GameForm.HumanFriend[GameForm.HumanIndex][i] > 0)
								{
									GameForm.FriendList[GameForm.FriendListMax++] = i;
								}
							}
						}
						// FormY 0 is the top area, 1 the next, and 2 upward the friend rows, six
						// friends per row. The last friend row is 2 + (FriendListMax - 1) / 6: 13
						// friends give 2 + 2 = 4, and with none C# integer division of -1 by 6
						// gives 0, so the limit is row 2.
						if (GameForm.FormY == 0)
						{
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								GameForm.StatusY -= 1;
								if (GameForm.StatusY < 0)
								{
									GameForm.StatusY = 0;
								}
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.StatusY += 1;
								if (GameForm.StatusY > 0)
								{
									GameForm.StatusY = 0;
									GameForm.FormY = 1;
								}
							}
						}
						else if (GameForm.FormY == 1)
						{
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								GameForm.FormY = 0;
								GameForm.StatusY = 0;
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.FormY = 2;
							}
						}
						else if (GameForm.FormY >= 2)
						{
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								GameForm.FormY--;
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.FormY++;
							}
							if (GameForm.FormY > 2 + (GameForm.FriendListMax - 1) / 6)
							{
								GameForm.FormY = 2 + (GameForm.FriendListMax - 1) / 6;
							}
						}
						// Starts following the person: Hosoku runs from the current pointer to the
						// centre of the person's Objec, X = ObjecX + ObjecWX / 2 (ObjecX 100 and
						// ObjecWX 20 give 110), and PointerMode 2 with PointerHuman keeps the
						// pointer on them. FormPageNow 1 repeats this sequence.
						if (this.canvas_.CheckKeyPulse(2097152))
						{
							GameForm.SetCursorCamera();
							GameForm.HosokuTime = 1;
							GameForm.HosokuSX = GameForm.PointerX;
							GameForm.HosokuSY = GameForm.PointerY;
							GameForm.HosokuGX = GameForm.ObjecX[(int)GameForm.HumanObjec[GameForm.HumanIndex]] * 1 + GameForm.ObjecWX[(int)GameForm.HumanObjec[GameForm.HumanIndex]] / 2;
							GameForm.HosokuGY = GameForm.ObjecY[(int)GameForm.HumanObjec[GameForm.HumanIndex]] * 1 + GameForm.ObjecWY[(int)GameForm.HumanObjec[GameForm.HumanIndex]] / 2;
							GameForm.PointerHuman = GameForm.HumanIndex;
							GameForm.PointerMode = 2;
							GameForm.PointerTime = 0;
							GameForm.ModeForm = 0;
							GameForm.EventCall[54] += 1;
							GameForm.AddTargetBox(MyFormBase.LT("<0>を追跡開始", GameForm.Seibetu((sbyte)GameForm.HumanZyumin[GameForm.HumanIndex])));
							GameForm.SoftKeyChange();
						}
						// Back returns to FormZyuminBack. From mode 11 the cursor StatusY is put
						// on the BillHuman slot holding this person; from mode 12 the list is
						// fetched again with sort 0 before LoadForm(12); from mode 44 only
						// LoadForm runs.
						if (this.canvas_.CheckKeyPulse(4194304))
						{
							GameForm.ModeForm = GameForm.FormZyuminBack;
							if (GameForm.ModeForm == 11)
							{
								GameForm.ListMax = 0;
								for (int i = 0; i < GameForm.BillInMax[GameForm.BillIndex]; i++)
								{
									if (GameForm.BillHuman[GameForm.BillIndex][i] >= 0 && GameForm.BillHuman[GameForm.BillIndex][i] == GameForm.HumanIndex)
									{
										GameForm.StatusY = i;
									}
								}
								GameForm.FormY = 0;
							}
							else if (GameForm.ModeForm == 12)
							{
								GameForm.CallList = GameForm.CallSchoolHumanList(0);
								GameForm.ListMax = 0;
								for (int i = 0; i < GameForm.CallListMax; i++)
								{
									GameForm.List[GameForm.ListMax++] = GameForm.CallList[i];
								}
								GameForm.SeitoListMax = 0;
								for (int i = 0; i < GameForm.CallListMax; i++)
								{
									GameForm.SeitoList[GameForm.SeitoListMax++] = GameForm.CallList[i];
								}
								GameForm.LoadForm((int)GameForm.ModeForm);
							}
							else if (GameForm.ModeForm == 44)
							{
								GameForm.LoadForm((int)GameForm.ModeForm);
							}
						}
						// With Config.DEBUG_CMD, holding key 64 picks a random StatusX and then
						// takes the confirm path below in the same call.
						if (Config.DEBUG_CMD && this.canvas_.CheckKeyState(64))
						{
							GameForm.StatusX = GameForm.Rndm(GameForm.SeitoListMax);
						}
						if (this.canvas_.CheckKeyPulse(1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState(64)))
						{
							if (GameForm.FormY == 0)
							{
								// StatusY -1 opens the Kadai list as mode 39 with FormPageNow 1;
								// the vertical keys here clamp StatusY at 0, so they never choose
								// it. The HelpTalk[13] explanation is shared with mode 17 and
								// appears only the first time either route is used.
								if (GameForm.StatusY == -1)
								{
									GameForm.SaveForm((int)GameForm.ModeForm);
									GameForm.StatusY = 0;
									GameForm.FormY = 0;
									GameForm.ListMax = 0;
									for (int i = 0; i < GameForm.KadaiMax; i++)
									{
										if (GameForm.KadaiEnabled[i] == 2)
										{
											GameForm.List[GameForm.ListMax++] = i;
										}
									}
									GameForm.FormPageNow = 1;
									GameForm.ModeForm = 39;
									if (GameForm.HelpTalk[13] == 0)
									{
										GameForm.HelpTalk[13] = 1;
										GameForm.AddKaiwa(MyFormBase.LT("この画面では学科ごとに用意された課題に挑戦します。/挑戦に成功すると私達がもらえる毎月の授業料がアップしていきます。/教育レベルは学校全体で共有されて学力の向上に役立ちます。"), 39);
									}
								}
								else
								{
									// Any other row lists items with ItemHave above 0. ItemHuman
									// keeps this person for the item screen, mode 52 with FormX 0,
									// and FormX 5 later sets HumanIndex back from it.
									GameForm.SaveForm((int)GameForm.ModeForm);
									GameForm.ItemListMax = 0;
									for (int i = 0; i < GameForm.ItemMax; i++)
									{
										if (GameForm.ItemHave[i] > 0)
										{
											GameForm.ItemList[GameForm.ItemListMax++] = i;
										}
									}
									if (GameForm.ItemListMax == 0)
									{
										GameForm.AddKaiwa(MyFormBase.LT("<0>に使えるアイテムを所有していません。", GameForm.Seibetu((sbyte)GameForm.ZyuminIndex)), GameForm.ModeForm);
									}
									else
									{
										GameForm.StatusX = 0;
										GameForm.FormX = 0;
										GameForm.ItemHuman = GameForm.HumanIndex;
										GameForm.ModeForm = 52;
									}
								}
							}
							else if (GameForm.FormY == 1 && GameForm.HumanClass[GameForm.HumanIndex] % 10 != 0)
							{
								// FormY 1 moves the camera to the first enabled Bill whose
								// BillClass equals the person's HumanClass. The goal is X*30 -
								// Y*30 + 30 across and X*15 + Y*15 + 17 - MapTakasa/20*15 down;
								// BillPointX 2, BillPointY 1 and MapTakasa 40 give 60 and 62 - 30
								// = 32.
								int found = 0;
								for (int i = 0; i < GameForm.BillMax; i++)
								{
									if (GameForm.BillEnabled[i] > 0 && GameForm.BillClass[i] == GameForm.HumanClass[GameForm.HumanIndex])
									{
										GameForm.PointerBill = i;
										GameForm.BillIndex = GameForm.PointerBill;
										GameForm.HosokuTime = 1;
										GameForm.HosokuSX = GameForm.PointerX;
										GameForm.HosokuSY = GameForm.PointerY;
										GameForm.HosokuGX = GameForm.BillPointX[GameForm.PointerBill] * 30 - GameForm.BillPointY[GameForm.PointerBill] * 30 + 30;
										GameForm.HosokuGY = GameForm.BillPointX[GameForm.PointerBill] * 15 + GameForm.BillPointY[GameForm.PointerBill] * 15 + 17 - GameForm.MapTakasa[(int)GameForm.BillPointX[GameForm.PointerBill]][(int)GameForm.BillPointY[GameForm.PointerBill]] / 20 * 15;
										GameForm.ModeForm = 0;
										GameForm.ModeMenu = 0;
										GameForm.PointerTime = 40;
										GameForm.KeyTime = -999;
										GameForm.AddMessage(0, 0, MyFormBase.LT("<0>を捕捉", GameForm.BillName2((sbyte)GameForm.PointerBill)));
										found = 1;
										break;
									}
								}
								// found stays 0 when no building matched, and then a message is
								// shown instead of moving the camera.
								if (found == 0)
								{
									if (GameForm.HumanClass[GameForm.HumanIndex] % 10 == 0)
									{
										GameForm.AddKaiwa(MyFormBase.LT("<0>の所属する教室がありません!!急いで教室を建てましょう!!", GameForm.Seibetu((sbyte)GameForm.HumanZyumin[GameForm.HumanIndex])), GameForm.ModeForm);
									}
									else
									{
										GameForm.AddKaiwa(MyFormBase.LT("<0>がありません!!|急いで教室を建てましょう!!", GameForm.JClass((int)GameForm.HumanClass[GameForm.HumanIndex])), GameForm.ModeForm);
									}
								}
							}
						}
					}
					else if (GameForm.FormX == 1)
					{
						// FormX 1 confirm: SchoolData[0] counts these greetings and SchoolData[1]
						// counts them since the last donation. The random n picks the greeting by
						// bands: below 25, below 50, below 75, below 97, and the rest.
						if (this.canvas_.CheckKeyPulse(1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState(64)))
						{
							GameForm.SchoolData[0] += 1;
							GameForm.SchoolData[1] += 1;
							GameForm.Print("転校入学金 " + GameForm.JG(GameForm.SchoolGessya(2)) + "円 入金");
							GameForm.ModeForm = 0;
							GameForm.ZyuminIndex = (int)GameForm.HumanZyumin[GameForm.HumanIndex];
							string text = string.Empty;
							int n = GameForm.Rndm(100);
							if (n < 25)
							{
								text += MyFormBase.LT("憧れの<0>に入学できるなんて夢のようです。|今後はよろしくお願いします。", GameForm.SchoolName);
							}
							else if (n < 50)
							{
								text += MyFormBase.LT("初めての転校で緊張していますが、今後はよろしくお願いします。");
							}
							else if (n < 75)
							{
								text += MyFormBase.LT("昨日は緊張してなかなか眠れませんでした。今後はよろしくお願いします。");
							}
							else if (n < 97)
							{
								text += MyFormBase.LT("実家の引っ越しで<0>の近所にやって来ました。今後はよろしくお願いします。", GameForm.SchoolName);
							}
							else
							{
								text += MyFormBase.LT("緊張のあまり昨日は一睡もできないと思いきや、熟睡をして参りました。今後はよろしくお願いします。");
							}
							// A donation is forced on the second greeting, once SchoolData[1]
							// reaches 4, or when Shikin is below 100000. From the third greeting
							// it may also come by chance: on every third when Rndm(5) is at most
							// 1, and by the family Dream's DreamNenpo, at 2000 or more when
							// Rndm(4) is at most 2, at 1000 or more when Rndm(4) is at most 1.
							int donate = 0;
							if (GameForm.SchoolData[0] == 2)
							{
								donate = 1;
							}
							if (GameForm.SchoolData[0] > 2 && GameForm.SchoolData[0] % 3 == 0 && GameForm.Rndm(5) <= 1)
							{
								donate = 1;
							}
							if (GameForm.SchoolData[0] > 2)
							{
								if (GameForm.DreamNenpo[(int)GameForm.ZyuminZikkaDream[GameForm.ZyuminIndex]] >= 2000)
								{
									if (GameForm.Rndm(4) <= 2)
									{
										donate = 1;
									}
								}
								else if (GameForm.DreamNenpo[(int)GameForm.ZyuminZikkaDream[GameForm.ZyuminIndex]] >= 1000 && GameForm.Rndm(4) <= 1)
								{
									donate = 1;
								}
							}
							if (GameForm.SchoolData[1] >= 4 || GameForm.Shikin < 100000L)
							{
								donate = 1;
							}
							// The amount n is DreamNenpo / 50, shown with the 万円 unit and credited
							// as n * 10000 only when mode 14 ends the conversation, through
							// KaiwaNextShikin with mode 6. DreamNenpo 2500 gives 50 and 500000.
							if (donate == 1)
							{
								GameForm.SchoolData[1] = 0;
								n = GameForm.DreamNenpo[GameForm.ZyuminZikkaDream[GameForm.ZyuminIndex]] / 50;
								text += MyFormBase.LT("/ところで実家の職業が<0>なのですが、両親がぜひ学園に寄付をしたいと言ってました。/こちらの封筒に<1>が入ってますので、学園の発展に役立てて下さい。", MyFormBase.LT(GameForm.DreamName[GameForm.ZyuminZikkaDream[GameForm.ZyuminIndex]]) + "\t" + MyFormBase.YEN("万円", n));
								GameForm.KaiwaNextShikin = n * 10000;
								GameForm.KaiwaNextShikinMode = 6;
								string t = MyFormBase.LT("寄付金 <0>も手に入れました", MyFormBase.YEN(n * 10000));
								GameForm.AddMessage(0, 0, t);
							}
							GameForm.AddKaiwa(text, 0, 1, 14, 4, GameForm.JClass((int)GameForm.HumanClass[GameForm.HumanIndex]) + " " + GameForm.ZyuminName[(int)GameForm.HumanZyumin[GameForm.HumanIndex]], (int)GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex));
							// KaiwaNextAction 5 makes mode 14 queue the one-time HelpTalk[2] event
							// after this greeting. A pending SoundNextBGM becomes the current BGM.
							GameForm.KaiwaNextAction = 5;
							if (GameForm.SoundNextBGM > 0)
							{
								GameForm.SoundBGM = GameForm.SoundNextBGM;
								GameForm.SoundNextBGM = 0;
							}
						}
					}
					else if (GameForm.FormX == 3)
					{
						// FormX 3 is opened by KaiwaNextAction 6 with SeitoList holding
						// HumanSyurui 0 people. Its navigation matches FormX 0, and back reopens
						// mode 45, the list built by action 7.
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							if (GameForm.SeitoListMax > 1)
							{
								GameForm.FormTime2 = 0;
							}
							GameForm.StatusX += 1;
							if (GameForm.StatusX > (sbyte)(GameForm.SeitoListMax - 1))
							{
								GameForm.StatusX = 0;
							}
						}
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							if (GameForm.SeitoListMax > 1)
							{
								GameForm.FormTime2 = 0;
							}
							GameForm.StatusX -= 1;
							if (GameForm.StatusX < 0)
							{
								GameForm.StatusX = (sbyte)(GameForm.SeitoListMax - 1);
							}
						}
						if (this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(65536))
						{
							GameForm.HumanIndex = GameForm.SeitoList[GameForm.StatusX];
							GameForm.ZyuminIndex = (int)GameForm.HumanZyumin[GameForm.HumanIndex];
							GameForm.FriendListMax = 0;
							for (int i = 0; i < GameForm.HumanMax; i++)
							{
								if (GameForm.HumanIndex != i && GameForm.HumanEnabled[i] > 0 && GameForm.HumanFriend[GameForm.HumanIndex][i] > 0)
								{
									GameForm.FriendList[GameForm.FriendListMax++] = i;
								}
							}
						}
						if (GameForm.FormY == 0)
						{
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.StatusY = 0;
								GameForm.FormY = 1;
							}
						}
						else if (GameForm.FormY == 1)
						{
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								GameForm.FormY = 0;
								GameForm.StatusY = 0;
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.FormY = 2;
							}
						}
						else if (GameForm.FormY >= 2)
						{
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								GameForm.FormY--;
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.FormY++;
							}
							if (GameForm.FormY > 2 + (GameForm.FriendListMax - 1) / 6)
							{
								GameForm.FormY = 2 + (GameForm.FriendListMax - 1) / 6;
							}
						}
						if (this.canvas_.CheckKeyPulse(4194304))
						{
							GameForm.ModeForm = 45;
							GameForm.LoadForm((int)GameForm.ModeForm);
						}
						// Confirm assigns the person to ZyugyoIndex. A message refuses when
						// HumanSisterDay is above 0 or HumanStatus is 0 or less; otherwise
						// HumanKigae is set, the negative ZyugyoHiyou goes to Calcu with mode 6,
						// ZyugyoZikkoIndex and ZyugyoZikkoHuman record the run, and ZyugyoKaisai
						// counts it, a count of 1 picking the first-time text.
						if (this.canvas_.CheckKeyPulse(1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState(64)))
						{
							if (GameForm.HumanSisterDay[GameForm.HumanIndex] > 0)
							{
								string msg = MyFormBase.LT("<0>は現在留学中です。", GameForm.Seibetu((sbyte)GameForm.HumanZyumin[GameForm.HumanIndex]));
								GameForm.AddKaiwa(msg, GameForm.ModeForm);
							}
							else if (GameForm.HumanStatus[GameForm.HumanIndex] <= 0)
							{
								string msg2 = MyFormBase.LT("<0>は現在登校していません。", GameForm.Seibetu((sbyte)GameForm.HumanZyumin[GameForm.HumanIndex]));
								GameForm.AddKaiwa(msg2, GameForm.ModeForm);
							}
							else
							{
								GameForm.HumanKigae[GameForm.HumanIndex] = GameForm.ZyugyoKigae[GameForm.ZyugyoIndex];
								GameForm.Calcu(-(long)GameForm.ZyugyoHiyou[GameForm.ZyugyoIndex], 6);
								GameForm.ZyugyoZikkoIndex = GameForm.ZyugyoIndex;
								GameForm.ZyugyoZikkoHuman = GameForm.HumanIndex;
								GameForm.ZyugyoKaisai[GameForm.ZyugyoIndex]++;
								string text;
								if (GameForm.ZyugyoKaisai[GameForm.ZyugyoIndex] == 1)
								{
									text = MyFormBase.LT("初の<0>の開催ですね。必ずや行事を成功に導いて見せます。", MyFormBase.LT(GameForm.ZyugyoName[GameForm.ZyugyoIndex]));
								}
								else
								{
									text = MyFormBase.LT("かしこまりました。|必ずや<0>を成功に導いて見せます。", MyFormBase.LT(GameForm.ZyugyoName[GameForm.ZyugyoIndex]));
								}
								text += MyFormBase.LT("/着替えもこのように完了しましたので、この姿の生徒が何人まで増えるかご期待下さい。");
								GameForm.AddKaiwa(text, 0, 1, 14, 4, GameForm.JClass((int)GameForm.HumanClass[GameForm.HumanIndex]) + " " + GameForm.ZyuminName[(int)GameForm.HumanZyumin[GameForm.HumanIndex]], (int)GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex));
							}
						}
					}
					else if (GameForm.FormX == 4)
					{
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							if (GameForm.SeitoListMax > 1)
							{
								GameForm.FormTime2 = 0;
							}
							GameForm.StatusX += 1;
							if (GameForm.StatusX > (sbyte)(GameForm.SeitoListMax - 1))
							{
								GameForm.StatusX = 0;
							}
						}
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							if (GameForm.SeitoListMax > 1)
							{
								GameForm.FormTime2 = 0;
							}
							GameForm.StatusX -= 1;
							if (GameForm.StatusX < 0)
							{
								GameForm.StatusX = (sbyte)(GameForm.SeitoListMax - 1);
							}
						}
						if (this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(65536))
						{
							GameForm.HumanIndex = GameForm.SeitoList[GameForm.StatusX];
							GameForm.ZyuminIndex = (int)GameForm.HumanZyumin[GameForm.HumanIndex];
							GameForm.FriendListMax = 0;
							for (int i = 0; i < GameForm.HumanMax; i++)
							{
								if (GameForm.HumanIndex != i && GameForm.HumanEnabled[i] > 0 && GameForm.HumanFriend[GameForm.HumanIndex][i] > 0)
								{
									GameForm.FriendList[GameForm.FriendListMax++] = i;
								}
							}
						}
						if (GameForm.FormY == 0)
						{
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.StatusY = 0;
								GameForm.FormY = 1;
							}
						}
						else if (GameForm.FormY == 1)
						{
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								GameForm.FormY = 0;
								GameForm.StatusY = 0;
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.FormY = 2;
							}
						}
						else if (GameForm.FormY >= 2)
						{
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								GameForm.FormY--;
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.FormY++;
							}
							if (GameForm.FormY > 2 + (GameForm.FriendListMax - 1) / 6)
							{
								GameForm.FormY = 2 + (GameForm.FriendListMax - 1) / 6;
							}
						}
						if (this.canvas_.CheckKeyPulse(4194304))
						{
							GameForm.ModeForm = 39;
							GameForm.LoadForm((int)GameForm.ModeForm);
						}
						// The cost is KadaiUpGessya[KadaiIndex][0] plus 50 percent per level above
						// 1: 20000 at KadaiLevelNow 3 gives 20000 * 200 / 100 = 40000. When Shikin
						// covers it, EventCall[52] is cleared, the negative cost goes to Calcu
						// with mode 0, and StartScene(2, KadaiIndex) runs. Back reopens mode 39.
						if (this.canvas_.CheckKeyPulse(1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState(64)))
						{
							if (GameForm.Shikin < GameForm.KadaiUpGessya[(int)GameForm.KadaiIndex][0] * (100 + ((int)GameForm.KadaiLevelNow[GameForm.KadaiIndex] - 1) * 50) / 100)
							{
								GameForm.AddKaiwa(MyFormBase.LT("お金が足りません…"), GameForm.ModeForm);
							}
							else
							{
								GameForm.EventCall[52] = 0;
								GameForm.Calcu(-(GameForm.KadaiUpGessya[GameForm.KadaiIndex][0] * (100 + ((int)GameForm.KadaiLevelNow[GameForm.KadaiIndex] - 1) * 50) / 100), 0);
								GameForm.StartScene(2, GameForm.KadaiIndex);
							}
						}
					}
					else if (GameForm.FormX == 5)
					{
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							if (GameForm.SeitoListMax > 1)
							{
								GameForm.FormTime2 = 0;
							}
							GameForm.StatusX += 1;
							if (GameForm.StatusX > (sbyte)(GameForm.SeitoListMax - 1))
							{
								GameForm.StatusX = 0;
							}
						}
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							if (GameForm.SeitoListMax > 1)
							{
								GameForm.FormTime2 = 0;
							}
							GameForm.StatusX -= 1;
							if (GameForm.StatusX < 0)
							{
								GameForm.StatusX = (sbyte)(GameForm.SeitoListMax - 1);
							}
						}
						if (this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(65536))
						{
							GameForm.HumanIndex = GameForm.SeitoList[GameForm.StatusX];
							GameForm.ZyuminIndex = (int)GameForm.HumanZyumin[GameForm.HumanIndex];
							GameForm.FriendListMax = 0;
							for (int i = 0; i < GameForm.HumanMax; i++)
							{
								if (GameForm.HumanIndex != i && GameForm.HumanEnabled[i] > 0 && GameForm.HumanFriend[GameForm.HumanIndex][i] > 0)
								{
									GameForm.FriendList[GameForm.FriendListMax++] = i;
								}
							}
						}
						if (GameForm.FormY == 0)
						{
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.StatusY = 0;
								GameForm.FormY = 1;
							}
						}
						else if (GameForm.FormY == 1)
						{
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								GameForm.FormY = 0;
								GameForm.StatusY = 0;
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.FormY = 2;
							}
						}
						else if (GameForm.FormY >= 2)
						{
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								GameForm.FormY--;
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.FormY++;
							}
							if (GameForm.FormY > 2 + (GameForm.FriendListMax - 1) / 6)
							{
								GameForm.FormY = 2 + (GameForm.FriendListMax - 1) / 6;
							}
						}
						if (this.canvas_.CheckKeyPulse(4194304))
						{
							GameForm.ModeForm = 0;
						}
						// Confirm uses up one of ItemIndex. ItemKokuhakuHuman takes the person
						// picked here before HumanIndex is set back to ItemHuman, the person
						// chosen in FormX 0, so swapping these two lines would store the wrong
						// person. Event image 17 is loaded and mode 54 opens.
						if (this.canvas_.CheckKeyPulse(1048576))
						{
							GameForm.ItemHave[GameForm.ItemIndex] -= 1;
							GameForm.ItemKokuhakuHuman = GameForm.HumanIndex;
							GameForm.HumanIndex = (int)GameForm.ItemHuman;
							GameForm.Event_init(17);
							GameForm.imgEvent[0] = this.apdat_.resEvent_.img[17];
							string msg = MyFormBase.LT("<0>が|愛の告白を行います!!", GameForm.Seibetu((sbyte)GameForm.HumanZyumin[(int)GameForm.ItemHuman]));
							GameForm.ItemKoukaFuki = 40;
							GameForm.AddKaiwa(msg, 0, 0, 14, 3);
							GameForm.EventSeitoMax = 0;
							GameForm.FormTime = 0;
							GameForm.FormTime2 = 0;
							GameForm.ModeForm = 54;
						}
					}
				}
				else if (GameForm.FormPageNow == 1)
				{
					// FormPageNow 1 has two rows, toggled by either vertical key, and StatusX only
					// moves when there are two or more people.
					if (this.canvas_.CheckKeyRepeat(131072) || this.canvas_.CheckKeyRepeat(524288))
					{
						GameForm.StatusY++;
						GameForm.StatusY %= 2;
					}
					if (GameForm.SeitoListMax >= 2)
					{
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							GameForm.StatusX += 1;
							if (GameForm.StatusX > (sbyte)(GameForm.SeitoListMax - 1))
							{
								GameForm.StatusX = 0;
							}
						}
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							GameForm.StatusX -= 1;
							if (GameForm.StatusX < 0)
							{
								GameForm.StatusX = (sbyte)(GameForm.SeitoListMax - 1);
							}
						}
					}
					if (this.canvas_.CheckKeyPulse(2097152))
					{
						GameForm.SetCursorCamera();
						GameForm.HosokuTime = 1;
						GameForm.HosokuSX = GameForm.PointerX;
						GameForm.HosokuSY = GameForm.PointerY;
						GameForm.HosokuGX = GameForm.ObjecX[(int)GameForm.HumanObjec[GameForm.HumanIndex]] * 1 + GameForm.ObjecWX[(int)GameForm.HumanObjec[GameForm.HumanIndex]] / 2;
						GameForm.HosokuGY = GameForm.ObjecY[(int)GameForm.HumanObjec[GameForm.HumanIndex]] * 1 + GameForm.ObjecWY[(int)GameForm.HumanObjec[GameForm.HumanIndex]] / 2;
						GameForm.PointerHuman = GameForm.HumanIndex;
						GameForm.PointerMode = 2;
						GameForm.PointerTime = 0;
						GameForm.ModeForm = 0;
						GameForm.EventCall[54] += 1;
						GameForm.AddTargetBox(MyFormBase.LT("<0>を追跡開始", GameForm.Seibetu((sbyte)GameForm.HumanZyumin[GameForm.HumanIndex])));
						GameForm.SoftKeyChange();
					}
					// Back reopens FormZyuminBack, which modes 11 and 12 set before coming here,
					// through LoadForm.
					if (this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.ModeForm = GameForm.FormZyuminBack;
						GameForm.LoadForm((int)GameForm.ModeForm);
					}
					if (this.canvas_.CheckKeyPulse(1048576))
					{
						if (GameForm.StatusY == 0)
						{
							// lackingType ends up as the highest research type whose points fall short of
							// the cost for the next level. -1 means every cost is covered. No
							// costs are checked at level 5 or above.
							int lackingType = -1;
							if ((int)GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0] < 5)
							{
								for (int i = 0; i < 3; i++)
								{
									if ((int)GameForm.SenseiLevelUpKenkyu[(int)GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0] - 1][i] > GameForm.KenkyuPoint[i])
									{
										lackingType = i;
									}
								}
							}
							if (lackingType >= 0)
							{
								GameForm.AddKaiwa(MyFormBase.LT("<0>のﾚﾍﾞﾙｱｯﾌﾟには<1>ﾎﾟｲﾝﾄが足りません。", GameForm.Seibetu((sbyte)GameForm.ZyuminIndex) + "\t" + MyFormBase.LT(GameForm.KenkyuString[lackingType])), GameForm.ModeForm);
							}
							else if ((int)GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0] >= 5)
							{
								GameForm.AddKaiwa(MyFormBase.LT("おかげさまで私の指導力は既に最大に達しています。他の方々をﾚﾍﾞﾙｱｯﾌﾟしてあげてください。"), GameForm.ModeForm, 1, 14, 4, GameForm.ZyuminName[(int)GameForm.HumanZyumin[GameForm.HumanIndex]], (int)GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex));
							}
							else
							{
								// The costs for the current level are taken from KenkyuPoint and
								// the level goes up by one; SenseiUpMax is read from
								// ZyuminKamokuMax at the old level, before the increment.
								// SenseiUpPoint is cleared for all five entries.
								GameForm.EventCall[58] = 0;
								GameForm.SenseiUpMax = (long)GameForm.ZyuminKamokuMax[GameForm.ZyuminIndex][(int)GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0] - 1];
								for (int i = 0; i < 3; i++)
								{
									GameForm.KenkyuPoint[i] -= GameForm.SenseiLevelUpKenkyu[(int)GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0] - 1][i];
								}
								GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0] += 1;
								for (int i = 0; i < 5; i++)
								{
									GameForm.SenseiUpPoint[i] = 0;
								}
								this.apdat_.PlayJingle(19);
								GameForm.EventStringCenter = -1;
								// EventActionMode 6 makes mode 25 open mode 50 with its cursor
								// reset once this event has been read.
								GameForm.EventActionMode = 6;
								// The salary rises by raisePercent and is then cut down to a whole
								// thousand: 253000 becomes 303600, then 303000.
								int raisePercent = 20;
								GameForm.ZyuminKyuyo[GameForm.ZyuminIndex] = GameForm.ZyuminKyuyo[GameForm.ZyuminIndex] * (100 + raisePercent) / 100L;
								GameForm.ZyuminKyuyo[GameForm.ZyuminIndex] = GameForm.ZyuminKyuyo[GameForm.ZyuminIndex] / 1000L * 1000L;
								string text = MyFormBase.LT("<0>の|指導力が Lv.<1>になりました!!/給料が <2>%ｱｯﾌﾟして、|教育ﾎﾟｲﾝﾄを<3>入手しました!!", GameForm.Seibetu((sbyte)GameForm.ZyuminIndex) + "\t" + GameForm.ZyuminSeikakuLevel[GameForm.ZyuminIndex][0] + "\t" + raisePercent + "\t" + GameForm.SenseiUpMax);
								GameForm.AddKaiwa(text, 0, 0, 14, 3);
								GameForm.Event_init(0);
								GameForm.imgEvent[0] = this.apdat_.resEvent_.img[0];
								GameForm.ModeForm = 25;
							}
						}
						else if (GameForm.StatusY == 1)
						{
							// Row 1 asks with caption 201 and YesNoX 1, so a plain confirm returns
							// here; choosing 0 passes the negative ZyuminKyuyo to Calcu with mode
							// 5 and removes the person with DelHuman.
							GameForm.ModeFormBack = GameForm.ModeForm;
							GameForm.ModeForm = 15;
							GameForm.ModeCaption = 201;
							GameForm.YesNoX = 1;
						}
					}
				}
				return true;
			}
			else if (GameForm.ModeForm == 11)
			{
				// Mode 11 shows the Bill at BillIndex, handled by the KentikuMode and KentikuPoint
				// of BillKentiku[BillIndex]. KentikuMode 5 and 6 only close, and every close here
				// clears PointerHuman.
				if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 5)
				{
					if (this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.PointerHuman = -1;
						GameForm.ModeForm = 0;
					}
				}
				else if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 6)
				{
					if (this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.PointerHuman = -1;
						GameForm.ModeForm = 0;
					}
				}
				else if (GameForm.KentikuPoint[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 11)
				{
					// KentikuPoint 11 has five rows: BillHuman slots 0..3 of this Bill and row 4.
					if (this.canvas_.CheckKeyRepeat(131072))
					{
						GameForm.StatusY -= 1;
						if (GameForm.StatusY < 0)
						{
							GameForm.StatusY = 4;
						}
					}
					if (this.canvas_.CheckKeyRepeat(524288))
					{
						GameForm.StatusY += 1;
						if (GameForm.StatusY > 4)
						{
							GameForm.StatusY = 0;
						}
					}
					if (this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.PointerHuman = -1;
						GameForm.ModeForm = 0;
					}
					if (this.canvas_.CheckKeyPulse(1048576))
					{
						// Row 4 or an empty slot (a negative BillHuman) looks for candidates; an
						// occupied slot opens that person.
						if (GameForm.StatusY == 4 || GameForm.BillHuman[GameForm.BillIndex][GameForm.StatusY] < 0)
						{
							// candidateCount draws are made, 4 plus Rndm(5). Each draw picks at
							// random among entries with ZyuminEnabled 2, ZyuminSyurui 1 and
							// ZyuminRank not above SchoolStar; a draw that finds nobody adds
							// nothing, so ListMax can end below candidateCount. TList is rebuilt
							// for every draw.
							int candidateCount = 4 + GameForm.Rndm(5);
							// available is a copy of ZyuminEnabled. Each pick is marked -1 in the copy
							// so that the same person cannot be drawn twice.
							int[] available = new int[GameForm.ZyuminMax];
							for (int i = 0; i < GameForm.ZyuminMax; i++)
							{
								available[i] = GameForm.ZyuminEnabled[i];
							}
							GameForm.ListMax = 0;
							for (int i = 0; i < candidateCount; i++)
							{
								GameForm.TListMax = 0;
								for (int j = 0; j < GameForm.ZyuminMax; j++)
								{
									if (GameForm.ZyuminEnabled[j] == 2 && available[j] == 2 && GameForm.ZyuminSyurui[j] == 1 && GameForm.ZyuminRank[j] <= GameForm.SchoolStar)
									{
										GameForm.TList[GameForm.TListMax++] = j;
									}
								}
								if (GameForm.TListMax > 0)
								{
									GameForm.List[GameForm.ListMax] = GameForm.TList[GameForm.Rndm(GameForm.TListMax)];
									available[GameForm.List[GameForm.ListMax]] = -1;
									GameForm.ListMax++;
								}
							}
							// Every entry with ZyuminEnabled 2, ZyuminSyurui 1 and ZyuminRank 6 is
							// then added without a draw.
							for (int j = 0; j < GameForm.ZyuminMax; j++)
							{
								if (GameForm.ZyuminEnabled[j] == 2 && GameForm.ZyuminSyurui[j] == 1 && GameForm.ZyuminRank[j] == 6)
								{
									GameForm.List[GameForm.ListMax++] = j;
								}
							}
							// Hiring needs a free Objec slot (ObjecEnabled 0); ObjecIndex keeps
							// the first one found, and -1 means none, which shows a message.
							GameForm.ObjecIndex = -1;
							for (int i = 0; i < GameForm.ObjecEnabled.Length; i++)
							{
								if (GameForm.ObjecEnabled[i] == 0)
								{
									GameForm.ObjecIndex = i;
									break;
								}
							}
							if (GameForm.ObjecIndex == -1)
							{
								GameForm.AddKaiwa(MyFormBase.LT("新しい教員の候補を探したのですが、システムのオブジェクト数が限界なために雇用できませんでした。/あまり使われない施設や森林などを撤去すると再び雇用できるようになります。"), GameForm.ModeForm);
							}
							else if (GameForm.ListMax == 0)
							{
								GameForm.AddKaiwa(MyFormBase.LT("新しい教員の候補を探したのですが、残念ながら見つかりませんでした…"), GameForm.ModeForm);
							}
							else
							{
								// The message's return form is 28, so the candidate screen opens
								// once it has been read; this screen is saved first and the cursor
								// and paging fields are reset for it.
								GameForm.SaveForm((int)GameForm.ModeForm);
								GameForm.AddKaiwa(MyFormBase.LT("新しい教員の候補者を探したところ、<0>名の応募がありました!!", (long)GameForm.ListMax), 28);
								GameForm.StatusX = 0;
								GameForm.StatusY = 0;
								GameForm.FormTime = 0;
								GameForm.FormY = 0;
								GameForm.FormPageNow = 0;
							}
						}
						else
						{
							// An occupied slot fills SeitoList with all occupants in slot order
							// and sets StatusX to the chosen one's position: occupants in slots 0,
							// 2 and 3 with StatusY 2 give StatusX 1. Mode 10 then opens on
							// FormPageNow 1 with FormZyuminBack 11.
							GameForm.SaveForm((int)GameForm.ModeForm);
							GameForm.SeitoListMax = 0;
							for (int i = 0; i < GameForm.BillInMax[GameForm.BillIndex]; i++)
							{
								if (GameForm.BillHuman[GameForm.BillIndex][i] >= 0)
								{
									if (GameForm.BillHuman[GameForm.BillIndex][i] == GameForm.BillHuman[GameForm.BillIndex][GameForm.StatusY])
									{
										GameForm.StatusX = GameForm.SeitoListMax;
									}
									GameForm.SeitoList[GameForm.SeitoListMax++] = GameForm.BillHuman[GameForm.BillIndex][i];
								}
							}
							GameForm.StatusY = 0;
							GameForm.FormTime = 0;
							GameForm.FormTime2 = 0;
							GameForm.FormX = 0;
							GameForm.FormY = 0;
							GameForm.FormZyuminBack = GameForm.ModeForm;
							GameForm.FormPageNow = 1;
							GameForm.ModeForm = 10;
						}
					}
				}
				else
				{
					// For KentikuMode 7 and 8 FormY has two rows; any other mode scrolls FormY up
					// to 2 + (SenmonListMax - 1) / 6, the same six-per-row rule as the friend rows
					// of mode 10.
					if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 7 || GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 8)
					{
						if (this.canvas_.CheckKeyRepeat(131072))
						{
							GameForm.FormY--;
							if (GameForm.FormY < 0)
							{
								GameForm.FormY = 0;
							}
						}
						if (this.canvas_.CheckKeyRepeat(524288))
						{
							GameForm.FormY++;
							if (GameForm.FormY > 1)
							{
								GameForm.FormY = 1;
							}
						}
					}
					else
					{
						if (this.canvas_.CheckKeyRepeat(131072))
						{
							GameForm.FormY--;
							if (GameForm.FormY < 0)
							{
								GameForm.FormY = 0;
							}
						}
						if (this.canvas_.CheckKeyRepeat(524288))
						{
							GameForm.FormY++;
							if (GameForm.FormY > 2 + (GameForm.SenmonListMax - 1) / 6)
							{
								GameForm.FormY = 2 + (GameForm.SenmonListMax - 1) / 6;
							}
						}
					}
					if (this.canvas_.CheckKeyPulse(2097152))
					{
						GameForm.CallKentikuSetumei(1);
					}
					if (this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.PointerHuman = -1;
						GameForm.ModeForm = 0;
					}
				}
				return true;
			}
			else if (GameForm.ModeForm == 12)
			{
				// While ModeSortOn is 1 only the sort panel responds and the method returns early.
				// ModeSortY wraps over four options; confirm fetches
				// CallSchoolHumanList(ModeSortY) into List and SeitoList, and ModeFormZenkai -1 is
				// set whenever the panel closes or the list changes.
				if (GameForm.ModeSortOn == 1)
				{
					if (this.canvas_.CheckKeyRepeat(131072))
					{
						GameForm.ModeSortY--;
						if (GameForm.ModeSortY < 0)
						{
							GameForm.ModeSortY = 3;
						}
					}
					if (this.canvas_.CheckKeyRepeat(524288))
					{
						GameForm.ModeSortY++;
						if (GameForm.ModeSortY > 3)
						{
							GameForm.ModeSortY = 0;
						}
					}
					if (this.canvas_.CheckKeyPulse(2097152) || this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.ModeFormZenkai = -1;
						GameForm.ModeSortOn = 0;
					}
					if (this.canvas_.CheckKeyPulse(1048576))
					{
						GameForm.CallList = GameForm.CallSchoolHumanList(GameForm.ModeSortY);
						GameForm.ListMax = 0;
						for (int i = 0; i < GameForm.CallListMax; i++)
						{
							GameForm.List[GameForm.ListMax++] = GameForm.CallList[i];
						}
						GameForm.SeitoListMax = 0;
						for (int i = 0; i < GameForm.CallListMax; i++)
						{
							GameForm.SeitoList[GameForm.SeitoListMax++] = GameForm.CallList[i];
						}
						GameForm.ModeFormZenkai = -1;
					}
					return true;
				}
				// Only page 0 has tabs, three of them in FormX.
				if (GameForm.FormPageNow == 0)
				{
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						GameForm.FormX += 1;
						if (GameForm.FormX > 2)
						{
							GameForm.FormX = 0;
						}
					}
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						GameForm.FormX -= 1;
						if (GameForm.FormX < 0)
						{
							GameForm.FormX = 2;
						}
					}
				}
				// Six rows are shown: StatusY is the cursor row 0..5 and FormY the first row
				// shown, so the entry is FormY + StatusY. Moving past either end wraps; with
				// ListMax 10 the last view starts at 10 - 6 = 4 and ends on entry 9. Short lists
				// keep FormY at 0, and the cursor may then rest past the end, which the confirm
				// check rejects.
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					GameForm.StatusY -= 1;
					if (GameForm.StatusY < 0)
					{
						GameForm.StatusY = 0;
						GameForm.FormY--;
						if (GameForm.FormY < 0)
						{
							GameForm.StatusY = 5;
							GameForm.FormY = GameForm.ListMax - 5 - 1;
							if (GameForm.FormY < 0)
							{
								GameForm.FormY = 0;
							}
						}
					}
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					GameForm.StatusY += 1;
					if (GameForm.StatusY > 5)
					{
						GameForm.StatusY = 5;
						GameForm.FormY++;
						if (GameForm.FormY > GameForm.ListMax - 5 - 1)
						{
							GameForm.StatusY = 0;
							GameForm.FormY = 0;
						}
					}
				}
				// Back depends on the list shown: page 4 rebuilds the page-3 list and calls
				// LoadForm(12), pairing with the SaveForm made when page 4 opened; page 6 reopens
				// mode 13 with LoadForm; the other pages close.
				if (this.canvas_.CheckKeyPulse(4194304))
				{
					if (GameForm.FormPageNow == 0)
					{
						GameForm.PointerHuman = -1;
						GameForm.ModeForm = 0;
					}
					else if (GameForm.FormPageNow == 4)
					{
						GameForm.CheckSchool();
						GameForm.ListMax = 0;
						for (int i = 0; i < GameForm.KentikuMax; i++)
						{
							if (GameForm.KentikuPointMax[(int)GameForm.KentikuPoint[i]] > 0 && (GameForm.KentikuMode[i] == 1 || GameForm.KentikuMode[i] == 2 || GameForm.KentikuMode[i] == 3 || GameForm.KentikuMode[i] == 6 || GameForm.KentikuMode[i] == 7 || GameForm.KentikuMode[i] == 8))
							{
								GameForm.List[GameForm.ListMax++] = i;
							}
						}
						GameForm.ModeForm = 12;
						GameForm.LoadForm((int)GameForm.ModeForm);
					}
					else if (GameForm.FormPageNow == 5)
					{
						GameForm.ModeForm = 0;
					}
					else if (GameForm.FormPageNow == 6)
					{
						GameForm.ModeForm = 13;
						GameForm.LoadForm((int)GameForm.ModeForm);
					}
					else
					{
						GameForm.ModeForm = 0;
					}
				}
				// Confirm acts only on a row that holds an entry.
				if (this.canvas_.CheckKeyPulse(1048576) && GameForm.FormY + GameForm.StatusY < GameForm.ListMax)
				{
					// Page 0 stores the absolute index in StatusX, which is valid in SeitoList
					// because both lists were filled from the same CallList.
					if (GameForm.FormPageNow == 0)
					{
						GameForm.SaveForm((int)GameForm.ModeForm);
						GameForm.StatusX = GameForm.FormY + GameForm.StatusY;
						GameForm.StatusY = 0;
						GameForm.FormTime = 0;
						GameForm.FormTime2 = 0;
						GameForm.FormX = 0;
						GameForm.FormY = 0;
						GameForm.FormZyuminBack = GameForm.ModeForm;
						GameForm.FormPageNow = 0;
						GameForm.ModeForm = 10;
					}
					else if (GameForm.FormPageNow == 3)
					{
						// KentikuIndex is read from List before List is refilled with the enabled
						// Bill entries of that KentikuIndex; reading it after the loop would
						// return a Bill index.
						GameForm.SaveForm((int)GameForm.ModeForm);
						GameForm.KentikuIndex = GameForm.List[GameForm.FormY + GameForm.StatusY];
						GameForm.ListMax = 0;
						for (int i = 0; i < GameForm.BillMax; i++)
						{
							if (GameForm.BillEnabled[i] > 0 && GameForm.BillKentiku[i] == GameForm.KentikuIndex)
							{
								GameForm.List[GameForm.ListMax++] = i;
							}
						}
						GameForm.FormX = 0;
						GameForm.FormY = 0;
						GameForm.StatusY = 0;
						GameForm.FormPageNow = 4;
						GameForm.ModeForm = 12;
					}
					else if (GameForm.FormPageNow == 4)
					{
						// Pages 4 and 6 hold Bill indices, and confirm moves the camera to that
						// Bill with the same arithmetic as mode 10.
						GameForm.PointerBill = GameForm.List[GameForm.FormY + GameForm.StatusY];
						GameForm.BillIndex = GameForm.PointerBill;
						GameForm.HosokuTime = 1;
						GameForm.HosokuSX = GameForm.PointerX;
						GameForm.HosokuSY = GameForm.PointerY;
						GameForm.HosokuGX = GameForm.BillPointX[GameForm.PointerBill] * 30 - GameForm.BillPointY[GameForm.PointerBill] * 30 + 30;
						GameForm.HosokuGY = GameForm.BillPointX[GameForm.PointerBill] * 15 + GameForm.BillPointY[GameForm.PointerBill] * 15 + 17 - GameForm.MapTakasa[(int)GameForm.BillPointX[GameForm.PointerBill]][(int)GameForm.BillPointY[GameForm.PointerBill]] / 20 * 15;
						GameForm.ModeForm = 0;
						GameForm.ModeMenu = 0;
						GameForm.PointerTime = 40;
						GameForm.KeyTime = -999;
						GameForm.AddMessage(0, 0, MyFormBase.LT("<0>を捕捉", GameForm.BillName2((sbyte)GameForm.PointerBill)));
					}
					else if (GameForm.FormPageNow == 5)
					{
						// SeitoList is rebuilt with the filter and order mode 8 row 1 used for
						// List, so the absolute index names the same person in both.
						GameForm.SaveForm((int)GameForm.ModeForm);
						GameForm.SeitoListMax = 0;
						for (int i = 0; i < GameForm.HumanMax; i++)
						{
							if (GameForm.HumanEnabled[i] > 0 && GameForm.HumanSyurui[i] == 1)
							{
								GameForm.SeitoList[GameForm.SeitoListMax++] = i;
							}
						}
						GameForm.StatusX = GameForm.FormY + GameForm.StatusY;
						GameForm.StatusY = 0;
						GameForm.FormTime = 0;
						GameForm.FormTime2 = 0;
						GameForm.FormX = 0;
						GameForm.FormY = 0;
						GameForm.FormZyuminBack = GameForm.ModeForm;
						GameForm.FormPageNow = 1;
						GameForm.ModeForm = 10;
					}
					else if (GameForm.FormPageNow == 6)
					{
						GameForm.PointerBill = GameForm.List[GameForm.FormY + GameForm.StatusY];
						GameForm.BillIndex = GameForm.PointerBill;
						GameForm.HosokuTime = 1;
						GameForm.HosokuSX = GameForm.PointerX;
						GameForm.HosokuSY = GameForm.PointerY;
						GameForm.HosokuGX = GameForm.BillPointX[GameForm.PointerBill] * 30 - GameForm.BillPointY[GameForm.PointerBill] * 30 + 30;
						GameForm.HosokuGY = GameForm.BillPointX[GameForm.PointerBill] * 15 + GameForm.BillPointY[GameForm.PointerBill] * 15 + 17 - GameForm.MapTakasa[(int)GameForm.BillPointX[GameForm.PointerBill]][(int)GameForm.BillPointY[GameForm.PointerBill]] / 20 * 15;
						GameForm.ModeForm = 0;
						GameForm.ModeMenu = 0;
						GameForm.PointerTime = 40;
						GameForm.KeyTime = -999;
						GameForm.AddMessage(0, 0, MyFormBase.LT("<0>を捕捉", GameForm.BillName2((sbyte)GameForm.PointerBill)));
					}
				}
				return true;
			}
			else
			{
				// Mode 13 has three tabs in StatusX, and changing tab resets FormY. It has no back
				// handler of its own; the check near the top closes it.
				if (GameForm.ModeForm == 13)
				{
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						GameForm.StatusX++;
						GameForm.FormY = 0;
						if (GameForm.StatusX > 2)
						{
							GameForm.StatusX = 0;
						}
					}
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						GameForm.StatusX--;
						GameForm.FormY = 0;
						if (GameForm.StatusX < 0)
						{
							GameForm.StatusX = 2;
						}
					}
					if (GameForm.StatusX == 0)
					{
						// On tab 0, FormY 0 holds two rows; moving down past row 1 enters FormY 1,
						// and moving up from there returns to row 1.
						if (GameForm.FormY == 0)
						{
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								GameForm.StatusY--;
								if (GameForm.StatusY < 0)
								{
									GameForm.StatusY = 0;
								}
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.StatusY++;
								if (GameForm.StatusY > 1)
								{
									GameForm.StatusY = 0;
									GameForm.FormY++;
									if (GameForm.FormY > 1)
									{
										GameForm.FormY = 1;
									}
								}
							}
							if (this.canvas_.CheckKeyPulse(1048576))
							{
								if (GameForm.StatusY == 0)
								{
									// Row 0 saves this screen for the back key of mode 23, which
									// calls LoadForm(13), and opens mode 23.
									GameForm.SaveForm((int)GameForm.ModeForm);
									GameForm.StatusX = 0;
									GameForm.StatusY = 0;
									GameForm.FormX = 0;
									GameForm.FormY = 0;
									GameForm.ModeForm = 23;
								}
								else
								{
									// Row 1 ranks enabled Bill entries whose BillKentiku passes
									// SeisyunOK by CallBillSeisyun, highest first, with an
									// insertion sort: each entry moves left while it scores above
									// its neighbour and stops at the first it does not beat, so
									// equal scores keep their index order. Only the first 10 are
									// kept, and an empty result leaves this screen as it is.
									GameForm.SaveForm((int)GameForm.ModeForm);
									GameForm.ListMax = 0;
									for (int i = 0; i < GameForm.BillMax; i++)
									{
										if (GameForm.BillEnabled[i] > 0 && GameForm.SeisyunOK((int)GameForm.BillKentiku[i]) == 1)
										{
											GameForm.List[GameForm.ListMax++] = i;
										}
									}
									for (int i = 0; i < GameForm.ListMax; i++)
									{
										for (int j = i; j > 0; j--)
										{
											if (GameForm.CallBillSeisyun(GameForm.List[j]) > GameForm.CallBillSeisyun(GameForm.List[j - 1]))
											{
												int tmp = GameForm.List[j - 1];
												GameForm.List[j - 1] = GameForm.List[j];
												GameForm.List[j] = (short)tmp;
											}
											else
											{
												break;
											}
										}
									}
									if (GameForm.ListMax >= 10)
									{
										GameForm.ListMax = 10;
									}
									if (GameForm.ListMax != 0)
									{
										GameForm.FormX = 0;
										GameForm.FormY = 0;
										GameForm.StatusY = 0;
										GameForm.FormPageNow = 6;
										GameForm.ModeForm = 12;
									}
								}
							}
						}
						else if (this.canvas_.CheckKeyRepeat(131072))
						{
							GameForm.FormY = 0;
							GameForm.StatusY = 1;
						}
					}
					// Tab 1 prepares mode 55 from the SetNextSeifuku pair copied into
					// SetNextSeiTemp. For each of the two groups, SetSeifukuIndex becomes the
					// position of the current SeifukuGraph counted among enabled entries only; if
					// nothing matches, the old value stays.
					if (GameForm.StatusX == 1 && this.canvas_.CheckKeyPulse(1048576))
					{
						GameForm.SaveForm((int)GameForm.ModeForm);
						GameForm.SetNextSeiTemp[0] = GameForm.SetNextSeifuku[0];
						GameForm.SetNextSeiTemp[1] = GameForm.SetNextSeifuku[1];
						GameForm.TListMax = 0;
						for (int i = 0; i < GameForm.SeifukuEnabled[0].Length; i++)
						{
							if (GameForm.SeifukuEnabled[0][i] == 1)
							{
								if (GameForm.SetNextSeiTemp[0] == (int)GameForm.SeifukuGraph[0][i])
								{
									GameForm.SetSeifukuIndex[0] = GameForm.TListMax;
								}
								GameForm.TListMax++;
							}
						}
						GameForm.TListMax = 0;
						for (int i = 0; i < GameForm.SeifukuEnabled[1].Length; i++)
						{
							if (GameForm.SeifukuEnabled[1][i] == 1)
							{
								if (GameForm.SetNextSeiTemp[1] == (int)GameForm.SeifukuGraph[1][i])
								{
									GameForm.SetSeifukuIndex[1] = GameForm.TListMax;
								}
								GameForm.TListMax++;
							}
						}
						GameForm.StatusY = 1;
						GameForm.ModeForm = 55;
					}
					if (GameForm.StatusX == 20 && this.canvas_.CheckKeyPulse(1048576))
					{
						GameForm.ModeFormBack = GameForm.ModeForm;
						GameForm.SaveForm((int)GameForm.ModeForm);
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
						GameForm.FormX = 1;
						GameForm.ModeForm = 41;
					}
					return true;
				}
				// Mode 14 shows KaiwaLine four lines per page, and KaiwaTime measures how much of
				// the page has appeared. A confirm before the page is complete jumps KaiwaTime to
				// the total length of its four lines; the next confirm turns the page.
				if (GameForm.ModeForm == 14)
				{
					if (this.canvas_.CheckKeyPulse(1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState(64)))
					{
						if (StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]) > GameForm.KaiwaTime)
						{
							GameForm.KaiwaTime = StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]);
						}
						else
						{
							GameForm.KaiwaTime = 0;
							// The last page index is (KaiwaMax - 1) / 4, so 9 lines give pages
							// 0..2.
							if (GameForm.KaiwaPage < (GameForm.KaiwaMax - 1) / 4)
							{
								GameForm.KaiwaPage++;
							}
							else
							{
								// After the last page the screen returns to KaiwaMoforiForm and
								// the queued results are applied once and cleared: KaiwaNextShikin
								// through Calcu with KaiwaNextShikinMode, and KaiwaNextKenkyu
								// added to KenkyuPoint[KaiwaNextKenkyuMode], capped at 999.
								GameForm.KaiwaPage = 0;
								GameForm.ModeForm = GameForm.KaiwaMoforiForm;
								GameForm.FormTime = 0;
								if (GameForm.KaiwaNextShikin != 0L)
								{
									GameForm.Calcu(GameForm.KaiwaNextShikin, GameForm.KaiwaNextShikinMode);
								}
								GameForm.KaiwaNextShikin = 0L;
								if (GameForm.KaiwaNextKenkyu != 0)
								{
									GameForm.KenkyuPoint[GameForm.KaiwaNextKenkyuMode] += GameForm.KaiwaNextKenkyu;
									if (GameForm.KenkyuPoint[GameForm.KaiwaNextKenkyuMode] > 999)
									{
										GameForm.KenkyuPoint[GameForm.KaiwaNextKenkyuMode] = 999;
									}
								}
								GameForm.KaiwaNextKenkyu = 0;
								if (GameForm.KaiwaNextAction > 0)
								{
									// The action is copied and cleared before it runs, so an
									// action queued while it runs survives until the next
									// conversation ends. Only one of the checks below can match.
									int kaiwaNextAction = GameForm.KaiwaNextAction;
									GameForm.KaiwaNextAction = 0;
									if (kaiwaNextAction == 1)
									{
										GameForm.StartScene(0, (int)GameForm.ZyugyoIndex);
									}
									if (kaiwaNextAction == 2)
									{
										GameForm.StartScene(1, (int)GameForm.GyouziIndex);
									}
									// Action 3 asks with caption 202 and YesNoX 0 already chosen;
									// a yes calls CallGoSister and a no returns to mode 10.
									if (kaiwaNextAction == 3)
									{
										GameForm.ModeFormBack = 10;
										GameForm.ModeForm = 15;
										GameForm.ModeCaption = 202;
										GameForm.YesNoX = 0;
									}
									if (kaiwaNextAction == 4)
									{
										GameForm.CallSikenNext();
									}
									if (kaiwaNextAction == 5)
									{
										if (GameForm.HelpTalk[2] == 0)
										{
											GameForm.HelpTalk[2] = 1;
											GameForm.AddEvent(6, 2, 0);
										}
									}
									// Action 6 opens mode 10 on FormX 3 with the enabled
									// HumanSyurui 0 people in SeitoList.
									if (kaiwaNextAction == 6)
									{
										GameForm.SeitoListMax = 0;
										for (int i = 0; i < GameForm.HumanMax; i++)
										{
											if (GameForm.HumanEnabled[i] > 0 && GameForm.HumanSyurui[i] == 0)
											{
												GameForm.SeitoList[GameForm.SeitoListMax++] = i;
											}
										}
										GameForm.FormX = 3;
										GameForm.FormY = 0;
										GameForm.StatusX = 0;
										GameForm.StatusY = 0;
										GameForm.FormPageNow = 0;
										GameForm.ModeForm = 10;
									}
									// Action 7 lists Zyugyo entries with ZyugyoEnabled 2,
									// ZyugyoSyurui equal to 1 + GakuenSeason and ZyugyoRank not
									// above SchoolStar, for mode 45.
									if (kaiwaNextAction == 7)
									{
										GameForm.ListMax = 0;
										for (int i = 0; i < GameForm.ZyugyoMax; i++)
										{
											if (GameForm.ZyugyoEnabled[i] == 2 && GameForm.ZyugyoSyurui[i] == 1 + GameForm.GakuenSeason && GameForm.ZyugyoRank[i] <= GameForm.SchoolStar)
											{
												GameForm.List[GameForm.ListMax++] = i;
											}
										}
										GameForm.FormX = 0;
										GameForm.FormY = 0;
										GameForm.StatusX = 0;
										GameForm.StatusY = 0;
										GameForm.ModeForm = 45;
									}
									if (kaiwaNextAction == 8)
									{
										GameForm.ZyugyoIndex = (int)GameForm.ZyugyoZikkoIndex;
										GameForm.StartScene(0, (int)GameForm.ZyugyoIndex);
									}
									// Action 9 passes a fixed set of CallNinkiUp arguments for
									// each ZyugyoPoint from 40 to 59; other points, or a negative
									// ZyugyoIndex, skip the call.
									if (kaiwaNextAction == 9)
									{
										if (GameForm.ZyugyoIndex >= 0)
										{
											if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 40)
											{
												GameForm.CallNinkiUp(6, 6, 120, 120, 3, 3, 120, 120, 3, 3, 120, 120, 0, 0, 120, 120);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 41)
											{
												GameForm.CallNinkiUp(2, 2, 120, 120, 10, 10, 120, 120, 0, 0, 120, 120, 3, 4, 120, 120);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 42)
											{
												GameForm.CallNinkiUp(4, 4, 130, 130, 0, 0, 130, 130, 10, 10, 130, 130, 0, 0, 130, 130);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 43)
											{
												GameForm.CallNinkiUp(10, 17, 80, 180, 4, 12, 80, 180, 2, 0, 80, 180, 0, 0, 80, 180);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 44)
											{
												GameForm.CallNinkiUp(0, 0, 200, 200, 10, 10, 200, 200, -4, -3, 0, 0, 12, 12, 200, 200);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 45)
											{
												GameForm.CallNinkiUp(5, 5, 280, 280, 8, 8, 280, 280, 6, 6, 280, 280, 0, 0, 280, 280);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 46)
											{
												GameForm.CallNinkiUp(3, 3, 280, 280, 12, 6, 280, 280, 6, 2, 280, 280, 12, 3, 280, 280);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 47)
											{
												GameForm.CallNinkiUp(2, 2, 280, 280, -2, -2, 280, 280, 12, 12, 280, 280, -2, -3, 0, 0);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 48)
											{
												GameForm.CallNinkiUp(12, 11, 500, 500, 11, 12, 500, 500, 10, 10, 500, 500, 0, 0, 500, 500);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 49)
											{
												GameForm.CallNinkiUp(10, 10, 0, 0, 3, 3, 0, 0, 16, 16, 0, 0, 0, 0, 0, 0);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 50)
											{
												GameForm.CallNinkiUp(5, 5, 0, 0, 5, 5, 0, 0, 0, 0, 0, 0, 3, 3, 0, 0);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 51)
											{
												GameForm.CallNinkiUp(2, 2, 120, 120, 6, 9, 120, 120, 0, 0, 120, 120, 8, 12, 120, 120);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 52)
											{
												GameForm.CallNinkiUp(0, 0, 180, 180, 6, 9, 180, 180, 9, 9, 180, 180, -4, -6, 0, 0);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 53)
											{
												GameForm.CallNinkiUp(6, 6, 180, 180, 12, 12, 180, 180, 0, 0, 180, 180, 3, 3, 180, 180);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 54)
											{
												GameForm.CallNinkiUp(6, 6, 250, 250, 2, 2, 250, 250, 12, 12, 250, 250, 3, 3, 250, 250);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 55)
											{
												GameForm.CallNinkiUp(6, 6, 350, 350, 10, 10, 350, 350, 6, 6, 350, 350, 2, 2, 350, 350);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 56)
											{
												GameForm.CallNinkiUp(10, 10, 450, 450, 16, 16, 450, 450, 0, 0, 450, 450, 2, 2, 450, 450);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 57)
											{
												GameForm.CallNinkiUp(16, 16, 450, 450, 16, 16, 450, 450, -3, -3, 0, 0, -6, -6, 0, 0);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 58)
											{
												GameForm.CallNinkiUp(12, 12, 0, 0, 11, 11, 0, 0, 10, 10, 0, 0, 0, 0, 0, 0);
											}
											else if (GameForm.ZyugyoPoint[GameForm.ZyugyoIndex] == 59)
											{
												GameForm.CallNinkiUp(11, 13, 0, 0, 13, 11, 0, 0, 16, 16, 0, 0, 0, 0, 0, 0);
											}
										}
										// NinkiHenka is read as four by two: i % 4 is the first
										// index and i / 4 the second, so i 5 reads [1][1]. If any
										// entry is non-zero, the sign of the total picks jingle 15
										// with image 1 or jingle 19 with image 0, and mode 25
										// shows the message with EventModoriForm 0; that event's
										// end sees the same non-zero NinkiHenka and moves on to
										// mode 26.
										int changed = 0;
										int total = 0;
										for (int i = 0; i < 8; i++)
										{
											if (GameForm.NinkiHenka[i % 4][i / 4] != 0)
											{
												total += GameForm.NinkiHenka[i % 4][i / 4];
												changed = 1;
											}
										}
										if (changed == 1)
										{
											if (total < 0)
											{
												this.apdat_.PlayJingle(15);
												GameForm.EventGraphic = 1;
												GameForm.AddKaiwa(MyFormBase.LT("行事の効果により|学園の入学希望者が|減少傾向にあります…"), 0, 0, 14, 3);
											}
											else
											{
												this.apdat_.PlayJingle(19);
												GameForm.EventGraphic = 0;
												GameForm.AddKaiwa(MyFormBase.LT("行事の効果により|学園の入学希望者が|増えているようです!!"), 0, 0, 14, 3);
											}
											GameForm.EventStringCenter = 1;
											GameForm.Event_init((int)GameForm.EventGraphic);
											GameForm.imgEvent[0] = this.apdat_.resEvent_.img[(int)GameForm.EventGraphic];
											GameForm.EventModoriForm = 0;
											GameForm.ModeForm = 25;
										}
									}
									if (kaiwaNextAction == 10)
									{
										GameForm.AddKaiwa(MyFormBase.LT("新しい進路が発見されました!!/発見された進路は学校全体で共有され、他の生徒が目指すことも出来ます。/生徒達は希望進路に沿って能力や学力を高めていきます。目指す進路によっては何かイベントが起きることも…/3年生の卒業前に就職進学試験が行われるので、はたして夢を叶えられるか…たまにサポートしてあげましょう!!"), 0);
									}
									// Action 11 opens a yes/no event with image 11 and EventYesNo
									// 0; EventActionMode 7 handles the answer when mode 25 ends.
									if (kaiwaNextAction == 11)
									{
										GameForm.AddKaiwa(string.Empty, 0, 0, 14, 3);
										GameForm.EventGraphMode = 1;
										GameForm.EventFuki = 140;
										GameForm.EventYesNo = 0;
										GameForm.EventGraphic = 11;
										GameForm.EventActionMode = 7;
										GameForm.Event_init((int)GameForm.EventGraphic);
										GameForm.imgEvent[0] = this.apdat_.resEvent_.img[(int)GameForm.EventGraphic];
										GameForm.ModeForm = 25;
									}
									if (kaiwaNextAction == 12)
									{
										GameForm.CallKokuhaku((int)GameForm.KokuhakuHuman[0], (int)GameForm.KokuhakuHuman[1]);
									}
									// Action 31 removes all forms and opens a browser URL built
									// from the package name with its last character dropped. It
									// returns at once, so KaiwaNextNews and KeyTime keep their
									// values.
									if (kaiwaNextAction == 31)
									{
										this.formMan_.RemoveAllForms();
										string text = IApplication.GetCurrentApp().GetPackageName();
										text = text.Substring(0, text.Length - 1);
										Canvas.OpenBrowser("market://details?id=" + text);
										return true;
									}
								}
								GameForm.KaiwaNextNews = -1;
								GameForm.KeyTime = -999;
							}
						}
					}
					return true;
				}
				// Mode 15 is a two-choice dialog where either horizontal key toggles YesNoX
				// between 0 and 1. Captions below 150 are notices that close on back or confirm
				// and return to ModeFormBack. From 150 up the back key is ignored, and confirm
				// runs the caption's action only with YesNoX 0.
				if (GameForm.ModeForm == 15)
				{
					if (this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(65536))
					{
						GameForm.YesNoX++;
						if (GameForm.YesNoX > 1)
						{
							GameForm.YesNoX = 0;
						}
					}
					if ((this.canvas_.CheckKeyPulse(4194304) && GameForm.ModeCaption < 150) || this.canvas_.CheckKeyPulse(1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState(64)))
					{
						if (GameForm.ModeCaption >= 150)
						{
							// CheckKeyState(1048576) tells whether the confirm key, not the debug
							// key alone, triggered this branch.
							if ((this.canvas_.CheckKeyState(1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState(64))) && GameForm.YesNoX == 0)
							{
								if (GameForm.ModeCaption == 150)
								{
									return this.formMan_.RemoveAllForms();
								}
								if (GameForm.ModeCaption == 154)
								{
									GameForm.AddKaiwa(MyFormBase.LT("了解しました。|今回は行事の開催を見送り、次回は盛大に行いましょう!!"), 0);
								}
								else if (GameForm.ModeCaption == 155)
								{
									GameForm.CallEndPointUp();
								}
								else if (GameForm.ModeCaption == 200)
								{
									// The farewell message is built before DelHuman because it
									// reads the person's class, name, face and body.
									GameForm.AddKaiwa(MyFormBase.LT("わたしの青春は終わりました。|次の学校では素行良く頑張ります。さようなら…"), 0, 1, 14, 4, GameForm.JClass((int)GameForm.HumanClass[GameForm.HumanIndex]) + " " + GameForm.ZyuminName[(int)GameForm.HumanZyumin[GameForm.HumanIndex]], (int)GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex));
									GameForm.DelHuman(GameForm.HumanIndex);
								}
								else if (GameForm.ModeCaption == 201)
								{
									GameForm.Calcu(-GameForm.ZyuminKyuyo[(int)GameForm.HumanZyumin[GameForm.HumanIndex]], 5);
									GameForm.AddKaiwa(MyFormBase.LT("残念ですが、わかりました。|また機会があったら<0>に来たいと思います。/生徒の皆にはよろしくお伝えください…", GameForm.SchoolName), 0, 1, 14, 4, GameForm.ZyuminName[(int)GameForm.HumanZyumin[GameForm.HumanIndex]], (int)GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex));
									GameForm.DelHuman(GameForm.HumanIndex);
								}
								else if (GameForm.ModeCaption == 202)
								{
									GameForm.CallGoSister();
								}
								else if (GameForm.ModeCaption == 203)
								{
									// Caption 203 passes the negative KenkyuCost to Calcu and
									// starts progress at KenkyuNow 1 of KenkyuMax 600; mode 19
									// reports it as KenkyuNow * 100 / KenkyuMax, so 150 shows 25.
									GameForm.Calcu(-GameForm.KenkyuCost(GameForm.KenkyuMode, GameForm.KenkyuIndex, 4), 6);
									GameForm.AddMessage(0, 0, MyFormBase.LT("<0>開始", GameForm.KenkyuName(GameForm.KenkyuMode, GameForm.KenkyuIndex)));
									GameForm.ModeForm = 0;
									GameForm.KenkyuNow = 1;
									GameForm.KenkyuMax = 600;
								}
							}
							else
							{
								GameForm.ModeForm = GameForm.ModeFormBack;
								GameForm.KeyTime = -999;
							}
						}
						else
						{
							GameForm.ModeForm = GameForm.ModeFormBack;
							GameForm.KeyTime = -999;
						}
						GameForm.KeyNext107 = 1;
						return true;
					}
				}
				// Mode 16 moves PointerX and PointerY while keys are held. Diagonal pairs are
				// tested first and move 20 across and 10 vertically; a single key moves 30.
				if (GameForm.ModeForm == 16)
				{
					int step = 30;
					int diagonalStep = 20;
					if (this.canvas_.CheckKeyState(131072) && this.canvas_.CheckKeyState(262144))
					{
						GameForm.PointerX += diagonalStep / 1;
						GameForm.PointerY -= diagonalStep / 2;
					}
					else if (this.canvas_.CheckKeyState(524288) && this.canvas_.CheckKeyState(262144))
					{
						GameForm.PointerX += diagonalStep / 1;
						GameForm.PointerY += diagonalStep / 2;
					}
					else if (this.canvas_.CheckKeyState(524288) && this.canvas_.CheckKeyState(65536))
					{
						GameForm.PointerX -= diagonalStep / 1;
						GameForm.PointerY += diagonalStep / 2;
					}
					else if (this.canvas_.CheckKeyState(131072) && this.canvas_.CheckKeyState(65536))
					{
						GameForm.PointerX -= diagonalStep / 1;
						GameForm.PointerY -= diagonalStep / 2;
					}
					else if (this.canvas_.CheckKeyState(131072))
					{
						GameForm.PointerY -= step;
					}
					else if (this.canvas_.CheckKeyState(524288))
					{
						GameForm.PointerY += step;
					}
					else if (this.canvas_.CheckKeyState(262144))
					{
						GameForm.PointerX += step;
					}
					else if (this.canvas_.CheckKeyState(65536))
					{
						GameForm.PointerX -= step;
					}
					// Either back or confirm leaves map mode; the clamps below still run in that
					// call.
					if (this.canvas_.CheckKeyPulse(4194304) || this.canvas_.CheckKeyPulse(1048576))
					{
						GameForm.MapDrawFlag = 0;
						GameForm.KeyTime = -999;
						GameForm.ModeForm = 0;
						GameForm.KeyPress = 0;
					}
					// The pointer is held on the map: X from -((MapMaxY - 2) * 30 - 30) to
					// (MapMaxX - 2) * 30 + 28, Y from 0 to 30 * (MapMaxX - 1 + MapMaxY - 1) / 2 -
					// 3. With MapMaxX and MapMaxY both 40 that is -1110..1168 across and 0..1167
					// down.
					if (GameForm.PointerX < -(((int)GameForm.MapMaxY - 2) * 30 - 30))
					{
						GameForm.PointerX = -(((int)GameForm.MapMaxY - 2) * 30 - 30);
					}
					if (GameForm.PointerX > ((int)GameForm.MapMaxX - 2) * 30 + 30 - 2)
					{
						GameForm.PointerX = ((int)GameForm.MapMaxX - 2) * 30 + 30 - 2;
					}
					if (GameForm.PointerY > 30 * ((int)(GameForm.MapMaxX - 1) + (int)(GameForm.MapMaxY - 1)) / 2 - 3)
					{
						GameForm.PointerY = 30 * ((int)(GameForm.MapMaxX - 1) + (int)(GameForm.MapMaxY - 1)) / 2 - 3;
					}
					if (GameForm.PointerY < 0)
					{
						GameForm.PointerY = 0;
					}
					// CameraControl runs after the pointer is clamped; the camera is then held to
					// the same bounds shifted by half of GameWidth and GameHeight.
					GameForm.CameraControl();
					if (GameForm.CameraX < -(((int)GameForm.MapMaxY - 2) * 30 - 30) - GameForm.GameWidth / 2)
					{
						GameForm.CameraX = -(((int)GameForm.MapMaxY - 2) * 30 - 30) - GameForm.GameWidth / 2;
					}
					if (GameForm.CameraX > ((int)GameForm.MapMaxX - 2) * 30 + 30 - 2 - GameForm.GameWidth / 2)
					{
						GameForm.CameraX = ((int)GameForm.MapMaxX - 2) * 30 + 30 - 2 - GameForm.GameWidth / 2;
					}
					if (GameForm.CameraY > 30 * ((int)(GameForm.MapMaxX - 1) + (int)(GameForm.MapMaxY - 1)) / 2 - 3 - GameForm.GameHeight / 2)
					{
						GameForm.CameraY = 30 * ((int)(GameForm.MapMaxX - 1) + (int)(GameForm.MapMaxY - 1)) / 2 - 3 - GameForm.GameHeight / 2;
					}
					if (GameForm.CameraY < 0 - GameForm.GameHeight / 2)
					{
						GameForm.CameraY = 0 - GameForm.GameHeight / 2;
					}
					return true;
				}
				// Mode 17 has three rows saved in MenuZenkaiY[2]. Row 0 opens the Kadai list, mode
				// 39, with FormPageNow 0 where mode 10 uses 1; row 1 calls CommonClass; row 2
				// calls CheckSchool and opens mode 13.
				if (GameForm.ModeForm == 17)
				{
					if (this.canvas_.CheckKeyRepeat(131072))
					{
						GameForm.StatusY--;
						if (GameForm.StatusY < 0)
						{
							GameForm.StatusY = 2;
						}
					}
					if (this.canvas_.CheckKeyRepeat(524288))
					{
						GameForm.StatusY++;
						if (GameForm.StatusY > 2)
						{
							GameForm.StatusY = 0;
						}
					}
					if (this.canvas_.CheckKeyPulse(4194304) || this.canvas_.CheckKeyRepeat(65536))
					{
						GameForm.ModeForm = 0;
						GameForm.KeyPress = 0;
						GameForm.KeyTime = -999;
					}
					if (this.canvas_.CheckKeyPulse(1048576) || this.canvas_.CheckKeyRepeat(262144))
					{
						GameForm.MenuZenkaiY[2] = GameForm.StatusY;
						if (GameForm.StatusY == 0)
						{
							GameForm.StatusY = 0;
							GameForm.FormY = 0;
							GameForm.ListMax = 0;
							for (int i = 0; i < GameForm.KadaiMax; i++)
							{
								if (GameForm.KadaiEnabled[i] == 2)
								{
									GameForm.List[GameForm.ListMax++] = i;
								}
							}
							GameForm.FormPageNow = 0;
							GameForm.ModeForm = 39;
							if (GameForm.HelpTalk[13] == 0)
							{
								GameForm.HelpTalk[13] = 1;
								GameForm.AddKaiwa(MyFormBase.LT("この画面では学科ごとに用意された課題に挑戦します。/挑戦に成功すると私達がもらえる毎月の授業料がアップしていきます。/教育レベルは学校全体で共有されて学力の向上に役立ちます。"), GameForm.ModeForm);
							}
						}
						else if (GameForm.StatusY == 1)
						{
							GameForm.CommonClass();
						}
						else if (GameForm.StatusY == 2)
						{
							GameForm.CheckSchool();
							GameForm.StatusX = 0;
							GameForm.StatusY = 0;
							GameForm.FormX = 0;
							GameForm.FormY = 0;
							GameForm.ModeForm = 13;
						}
						GameForm.ModeMenu = 0;
					}
					return true;
				}
				// Mode 19 offers a third row only when KentikuEnabled at KentikuPointIndex[80] is
				// 3; otherwise the cursor wraps over two rows.
				if (GameForm.ModeForm == 19)
				{
					if (GameForm.KentikuEnabled[GameForm.KentikuPointIndex[80]] == 3)
					{
						if (this.canvas_.CheckKeyRepeat(131072))
						{
							GameForm.StatusY -= 1;
							if (GameForm.StatusY < 0)
							{
								GameForm.StatusY = 2;
							}
						}
						if (this.canvas_.CheckKeyRepeat(524288))
						{
							GameForm.StatusY += 1;
							if (GameForm.StatusY > 2)
							{
								GameForm.StatusY = 0;
							}
						}
					}
					else
					{
						if (this.canvas_.CheckKeyRepeat(131072))
						{
							GameForm.StatusY -= 1;
							if (GameForm.StatusY < 0)
							{
								GameForm.StatusY = 1;
							}
						}
						if (this.canvas_.CheckKeyRepeat(524288))
						{
							GameForm.StatusY += 1;
							if (GameForm.StatusY > 1)
							{
								GameForm.StatusY = 0;
							}
						}
					}
					if (this.canvas_.CheckKeyPulse(4194304) || this.canvas_.CheckKeyRepeat(65536))
					{
						GameForm.ModeForm = 0;
						GameForm.KeyPress = 0;
						GameForm.KeyTime = -999;
					}
					if (this.canvas_.CheckKeyPulse(1048576) || this.canvas_.CheckKeyRepeat(262144))
					{
						GameForm.MenuZenkaiY[1] = GameForm.StatusY;
						// Row 0 reports progress while KenkyuNow is positive. Otherwise it lists
						// KentikuEnabled 2 entries with KenkyuListMode 0, followed by
						// BukatuEnabled 2 entries with mode 1, and opens mode 31 if any were
						// found.
						if (GameForm.StatusY == 0)
						{
							if (GameForm.KenkyuNow > 0)
							{
								GameForm.AddKaiwa(MyFormBase.LT("現在『<0>』の要望を<1>%まで進めています。", GameForm.KenkyuName(GameForm.KenkyuMode, GameForm.KenkyuIndex) + "\t" + GameForm.KenkyuNow * 100 / GameForm.KenkyuMax), 0);
							}
							else
							{
								GameForm.FormX = 0;
								GameForm.FormY = 0;
								GameForm.StatusX = 0;
								GameForm.StatusY = 0;
								GameForm.KenkyuListMax = 0;
								for (int i = 0; i < GameForm.KentikuMax; i++)
								{
									if (GameForm.KentikuEnabled[i] == 2)
									{
										GameForm.KenkyuListMode[GameForm.KenkyuListMax] = 0;
										GameForm.KenkyuListIndex[GameForm.KenkyuListMax] = i;
										GameForm.KenkyuListMax++;
									}
								}
								for (int i = 0; i < GameForm.BukatuMax; i++)
								{
									if (GameForm.BukatuEnabled[i] == 2)
									{
										GameForm.KenkyuListMode[GameForm.KenkyuListMax] = 1;
										GameForm.KenkyuListIndex[GameForm.KenkyuListMax] = i;
										GameForm.KenkyuListMax++;
									}
								}
								if (GameForm.KenkyuListMax == 0)
								{
									GameForm.AddKaiwa("残念ながら新しい要望は届いていないようです。", 0);
								}
								else
								{
									GameForm.ModeForm = 31;
								}
							}
						}
						else if (GameForm.StatusY == 1)
						{
							// Row 1 lists items unlocked by ItemEnabled 3 or more or by SchoolStar
							// reaching ItemStar, leaving out ItemPoint 4 while that KentikuEnabled
							// value is 2 or less. Checks run in order: SchoolMakeItem 0, no items,
							// a build in progress, and only then mode 52 with FormX 1, where mode
							// 10 uses FormX 0.
							GameForm.ItemListMax = 0;
							for (int i = 0; i < GameForm.ItemMax; i++)
							{
								if (GameForm.ItemEnabled[i] >= 3 || GameForm.SchoolStar >= GameForm.ItemStar[i])
								{
									if (GameForm.KentikuEnabled[GameForm.KentikuPointIndex[80]] <= 2 && GameForm.ItemPoint[i] == 4)
									{
										continue;
									}
									GameForm.ItemList[GameForm.ItemListMax++] = i;
								}
							}
							if (GameForm.SchoolMakeItem == 0)
							{
								GameForm.AddKaiwa("現在の我が校ではアイテム制作は出来ないようです。/早く学園の規模が拡大してアイテム制作に挑戦したいですね。", 0);
							}
							else if (GameForm.ItemListMax == 0)
							{
								GameForm.AddKaiwa("残念ながら現在制作できるアイテムが無いようです。", 0);
							}
							else if (GameForm.ItemMakeNow > 0)
							{
								GameForm.AddKaiwa(MyFormBase.LT("現在『<0>』の制作を<1>%まで進めています。", MyFormBase.LT(GameForm.ItemName[GameForm.ItemMakeIndex]) + "\t" + GameForm.ItemMakeNow * 100 / GameForm.ItemMakeMax), 0);
							}
							else
							{
								GameForm.StatusX = 0;
								GameForm.FormX = 1;
								GameForm.ModeForm = 52;
							}
						}
						else if (GameForm.StatusY == 2)
						{
							// Row 2 lists entries with BukatuEnabled 3 or more for mode 53.
							GameForm.ListMax = 0;
							for (int i = 0; i < GameForm.BukatuMax; i++)
							{
								if (GameForm.BukatuEnabled[i] >= 3)
								{
									GameForm.List[GameForm.ListMax++] = i;
								}
							}
							if (GameForm.ListMax == 0)
							{
								GameForm.AddKaiwa("まだ我が校には部活がありません。", 0);
							}
							else
							{
								GameForm.StatusX = 0;
								GameForm.FormX = 0;
								GameForm.FormY = 0;
								GameForm.ModeForm = 53;
							}
						}
						GameForm.ModeMenu = 0;
					}
					return true;
				}
				else if (GameForm.ModeForm == 21)
				{
					// Mode 21 only scrolls six rows over List: FormY stays within 0..ListMax - 6
					// and never below 0 for short lists. Closing is left to the check near the
					// top.
					if (this.canvas_.CheckKeyRepeat(131072))
					{
						GameForm.FormY--;
						if (GameForm.FormY < 0)
						{
							GameForm.FormY = 0;
						}
					}
					if (this.canvas_.CheckKeyRepeat(524288))
					{
						GameForm.FormY++;
						if (GameForm.FormY > GameForm.ListMax - 6)
						{
							GameForm.FormY = GameForm.ListMax - 6;
						}
						if (GameForm.FormY < 0)
						{
							GameForm.FormY = 0;
						}
					}
					return true;
				}
				else if (GameForm.ModeForm == 22)
				{
					// Mode 22 wraps StatusX over 0..6, and tabs 1..6 scroll six rows like mode 21.
					// Any of the four keys below calls CallSikenNext.
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						GameForm.StatusX++;
						if (GameForm.StatusX > 6)
						{
							GameForm.StatusX = 0;
						}
					}
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						GameForm.StatusX--;
						if (GameForm.StatusX < 0)
						{
							GameForm.StatusX = 6;
						}
					}
					if (GameForm.StatusX >= 1 && GameForm.StatusX < 7)
					{
						if (this.canvas_.CheckKeyRepeat(131072))
						{
							GameForm.FormY--;
							if (GameForm.FormY < 0)
							{
								GameForm.FormY = 0;
							}
						}
						if (this.canvas_.CheckKeyRepeat(524288))
						{
							GameForm.FormY++;
							if (GameForm.FormY > GameForm.ListMax - 6)
							{
								GameForm.FormY = GameForm.ListMax - 6;
								if (GameForm.FormY < 0)
								{
									GameForm.FormY = 0;
								}
							}
						}
					}
					if (this.canvas_.CheckKeyPulse(2097152) || this.canvas_.CheckKeyPulse(4194304) || this.canvas_.CheckKeyPulse(1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState(64)))
					{
						GameForm.CallSikenNext();
					}
					return true;
				}
				else if (GameForm.ModeForm == 23)
				{
					// Mode 23 wraps StatusX over 0..2; back reopens mode 13 with LoadForm.
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						GameForm.StatusX++;
						if (GameForm.StatusX > 2)
						{
							GameForm.StatusX = 0;
						}
					}
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						GameForm.StatusX--;
						if (GameForm.StatusX < 0)
						{
							GameForm.StatusX = 2;
						}
					}
					if (this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.ModeForm = 13;
						GameForm.LoadForm((int)GameForm.ModeForm);
					}
					return true;
				}
				else
				{
					// Mode 25 shows event text three lines per page. EventYesNo toggles only on
					// the last page and only while it is 0 or more, since -1 means no choice, and
					// a confirm counts only once EventTextTime reaches 17.
					if (GameForm.ModeForm == 25)
					{
						if ((this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(65536)) && GameForm.KaiwaPage >= (GameForm.KaiwaMax - 1) / 3 && GameForm.EventYesNo >= 0)
						{
							GameForm.EventYesNo++;
							GameForm.EventYesNo %= 2;
						}
						if (this.canvas_.CheckKeyPulse(1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState(64)))
						{
							if (GameForm.EventTextTime >= 17)
							{
								if (GameForm.KaiwaPage < (GameForm.KaiwaMax - 1) / 3)
								{
									GameForm.EventTextTime = 0;
									GameForm.KaiwaPage++;
									// When the new page equals EventNextLoad the image switches to
									// EventNextGraph.
									if (GameForm.EventNextLoad == GameForm.KaiwaPage)
									{
										GameForm.EventGraphic = (sbyte)GameForm.EventNextGraph;
										GameForm.Event_init((int)GameForm.EventGraphic);
										GameForm.imgEvent[0] = this.apdat_.resEvent_.img[(int)GameForm.EventGraphic];
									}
								}
								else
								{
									// At the end the event fields are reset, EventNextShikin is
									// credited once through Calcu, and EventActionMode picks the
									// follow-up.
									GameForm.EventGraphMode = 0;
									GameForm.EventFuki = 0;
									GameForm.EventStringCenter = 0;
									GameForm.EventNextLoad = 0;
									GameForm.KaiwaPage = 0;
									GameForm.EventSeitoMax = 0;
									if (GameForm.EventNextShikin != 0L)
									{
										GameForm.Calcu(GameForm.EventNextShikin, GameForm.EventNextShikinMode);
									}
									GameForm.EventNextShikin = 0L;
									GameForm.EventObjecMode = 0;
									GameForm.EventCaption = string.Empty;
									GameForm.EventChinpan = 0;
									// Action mode 0 returns to EventModoriForm and clears it; a
									// pending SoundNextBGM becomes current.
									if (GameForm.EventActionMode == 0)
									{
										GameForm.ModeForm = GameForm.EventModoriForm;
										GameForm.EventModoriForm = 0;
										if (GameForm.SoundNextBGM > 0)
										{
											GameForm.SoundBGM = GameForm.SoundNextBGM;
											GameForm.SoundNextBGM = 0;
										}
										GameForm.EventActionMode = 0;
									}
									else if (GameForm.EventActionMode == 1)
									{
										if (GameForm.EventSuccess == 1)
										{
											GameForm.AddKaiwa("その後ノラ犬は無事に保護されて行きました。被害がなくて良かったですね。", 0);
										}
										else
										{
											GameForm.AddKaiwa("その後ノラ犬は無事に保護されて行きました。次回は被害を防ぎたいですね。", 0);
										}
										GameForm.SoundBGM = GameForm.SoundMainBGM();
									}
									else if (GameForm.EventActionMode == 2)
									{
										// Action mode 2 opens mode 10 on FormX 1 with HumanIndex
										// as the only SeitoList entry, whose confirm gives the
										// greeting and possible donation.
										GameForm.StatusX = 0;
										GameForm.FormPageNow = 0;
										GameForm.FormX = 1;
										GameForm.FormY = 0;
										GameForm.SeitoListMax = 0;
										GameForm.SeitoList[GameForm.SeitoListMax++] = GameForm.HumanIndex;
										GameForm.ModeForm = 10;
									}
									else if (GameForm.EventActionMode == 3)
									{
										// Action mode 3 reports a Kadai result. On success the
										// raise shown is KadaiUpGessya[KadaiIndex][KadaiLevelNow],
										// and a level of 5 or more gives the final-level text.
										if (GameForm.KadaiSuccessOK == 1)
										{
											string text = string.Empty;
											if (GameForm.KadaiLevelNow[GameForm.KadaiIndex] >= 5)
											{
												text += MyFormBase.LT("ついに『<0>』の全課題がクリアできましたね!!", MyFormBase.LT(GameForm.KadaiName[GameForm.KadaiIndex][0]));
												if (GameForm.ZyuminSeibetu[(int)GameForm.HumanZyumin[GameForm.HumanIndex]] == 1 && GameForm.Rndm(20) == 0)
												{
													text += MyFormBase.LT("/記念すべき最後の課題を私の手で成功することが出来て本当に嬉しいざます。");
												}
												else
												{
													text += MyFormBase.LT("/記念すべき最後の課題を私の手で成功することが出来て本当に嬉しいです。");
												}
												string str = MyFormBase.LT("合格により一人あたりの月額授業料を <0>アップさせました。/他学科の課題の挑戦もお任せ下さい!!", MyFormBase.YEN((long)GameForm.KadaiUpGessya[GameForm.KadaiIndex][(int)GameForm.KadaiLevelNow[GameForm.KadaiIndex]]));
												text += str;
											}
											else
											{
												int roll = GameForm.Rndm(100);
												if (roll < 25)
												{
													text = MyFormBase.LT("わたしの手にかかれば赤子の手をひねるようなもんです。");
												}
												else if (roll < 50)
												{
													text = MyFormBase.LT("いやー、日ごろの勉学の成果が十分に発揮されました。");
												}
												else if (roll < 75)
												{
													text = MyFormBase.LT("週末に神社にお守りを買いに行ったのが効果あったようですね。");
												}
												else
												{
													text = MyFormBase.LT("無事に成功して学園全体の学力がアップしてよかったです。");
												}
												string str2 = MyFormBase.LT("今回の合格により一人あたりの月額授業料を <0>アップさせました。/これからも課題の挑戦はお任せ下さい!!", MyFormBase.YEN((long)GameForm.KadaiUpGessya[GameForm.KadaiIndex][(int)GameForm.KadaiLevelNow[GameForm.KadaiIndex]]));
												text += str2;
											}
											GameForm.AddKaiwa(text, 0, 1, 14, 4, GameForm.Seibetu((sbyte)GameForm.HumanZyumin[GameForm.HumanIndex]), (int)GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex));
										}
										else
										{
											string text = string.Empty;
											int roll = GameForm.Rndm(100);
											if (roll < 33)
											{
												text = MyFormBase.LT("すみません、勉強はしていったのですが…惜しくも不合格でした。/");
											}
											else if (roll < 66)
											{
												text = MyFormBase.LT("おかしいですね、自己採点ではギリギリで合格の可能性があったのですが…/");
											}
											else
											{
												text = MyFormBase.LT("失敗しちゃいました…昨日は試験に備えて徹夜で睡眠を取ったのですが…/");
											}
											// On failure, research points may be granted through
											// KaiwaNextKenkyu when the reply ends.
											// EventMonthCall[8] of 4 or more gives none; 3 gives
											// 12 + Rndm(6), 2 gives 11 + Rndm(5), others 10 +
											// Rndm(6). Once, while EventMonthCall[9] is 0, Rndm(4)
											// of 0 doubles it, and 5 more come when that
											// KenkyuPoint is 40 or less: 14 doubled is 28, plus 5
											// is 33.
											int reward = -1;
											if (GameForm.EventMonthCall[8] >= 4 || (GameForm.EventMonthCall[8] >= 4 && GameForm.Rndm(10) <= 3))
											{
												reward = 0;
											}
											else if (GameForm.EventMonthCall[8] == 3)
											{
												reward = 12 + GameForm.Rndm(6);
											}
											else if (GameForm.EventMonthCall[8] == 2)
											{
												reward = 11 + GameForm.Rndm(5);
											}
											else
											{
												reward = 10 + GameForm.Rndm(6);
											}
											if (GameForm.Rndm(4) == 0 && GameForm.EventMonthCall[9] == 0)
											{
												GameForm.EventMonthCall[9] = 1;
												reward *= 2;
											}
											if (reward > 0)
											{
												if (GameForm.KenkyuPoint[(int)GameForm.KadaiSippaiIndex[GameForm.KadaiIndex]] <= 40)
												{
													reward += 5;
												}
												text += MyFormBase.LT("しかし<0>の研究ポイントを|<1>手に入れました!!", MyFormBase.LT(GameForm.KenkyuString[GameForm.KadaiSippaiIndex[GameForm.KadaiIndex]]) + "\t" + reward);
												GameForm.KaiwaNextKenkyu = reward;
												GameForm.KaiwaNextKenkyuMode = (int)GameForm.KadaiSippaiIndex[GameForm.KadaiIndex];
											}
											text += MyFormBase.LT("また機会があったら挑戦させて下さい。");
											GameForm.AddKaiwa(text, 0, 1, 14, 4, GameForm.Seibetu((sbyte)GameForm.HumanZyumin[GameForm.HumanIndex]), (int)GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex));
										}
									}
									else if (GameForm.EventActionMode == 4)
									{
										if (GameForm.HelpTalk[6] == 0)
										{
											GameForm.HelpTalk[6] = 1;
											GameForm.AddKaiwa("おつかれさまでした。|無事に一学期が終了しました。/このあと生徒と教員は夏休みに入り、休みが明けると二学期に突入します。/二学期は学校生活に慣れてきた生徒たちが最も成長しやすい時期です。", 0);
										}
									}
									else if (GameForm.EventActionMode == 5)
									{
										// Action mode 5 shows a message for SchoolStar 2 to 6; any
										// other value adds an empty message.
										string msg = string.Empty;
										if (GameForm.SchoolStar == 2)
										{
											msg = "学校の規模が拡大しました!!/学校の規模が拡大すると生徒が増えたり、建てられる施設などが一気に増えます。/なお次の規模には学園内に『人気スポット』の建設が不可欠ようです。/人気スポットは、いくつかの施設が密集した場所に与えられる名称です。/メニューの中にある人気スポット辞典を見ながら建設に挑戦してみましょう!!";
										}
										else if (GameForm.SchoolStar == 3)
										{
											msg = "学校の規模が有望学園になりました!!アイテムの制作ができるようになったようです。/実に順調な運営ができており、夢のマンモス校まであと一歩です。/次の規模にはかなりの生徒数と学力水準、人気スポットも多く必要なようです。";
										}
										else if (GameForm.SchoolStar == 4)
										{
											msg = "おめでとうございます!!ついにマンモス校になりました!!/ここまで長い道のりでしたが生徒達も立派に育っており、私としてもサポートをした甲斐がありました。/更に新しい施設や職業も発見されると思うので、この後も楽しみですね!!";
										}
										else if (GameForm.SchoolStar == 5)
										{
											msg = "なんと、世界でも数少ない伝統と格式のある名門学園になることが出来ました…/ここまで学校が発展するとは正直なところ驚きを隠せません。本当におめでとうございます。/このあとも充実した運営で更なる優秀な生徒を輩出する名門校に君臨し続けましょう!!";
										}
										else if (GameForm.SchoolStar == 6)
										{
											msg = "なんと名門学園から更に規模が拡大し、アイビーリーグの認定を受けました…!!/いったい何が追加されるのか…わたしにも検討がつきません!!";
										}
										GameForm.AddKaiwa(msg, 0);
									}
									else if (GameForm.EventActionMode == 6)
									{
										GameForm.StatusX = 0;
										GameForm.StatusY = 0;
										GameForm.ModeForm = 50;
									}
									else if (GameForm.EventActionMode == 7)
									{
										// Action mode 7 handles the answer from action 11. On yes,
										// OfferYasumi sets SisterGoDayMax, EventCall[57] and
										// HumanData[HumanIndex][1], the offer is marked 3,
										// BackToHome runs, and KaiwaNextAction 2 starts the scene
										// for GyouziPointIndex[13] after the reply. On no,
										// EventCall[57] takes Rndm(8).
										if (GameForm.EventYesNo == 0)
										{
											GameForm.SisterGoDayNow = 1;
											GameForm.SisterGoDayMax = (int)GameForm.OfferYasumi[GameForm.OfferIndex];
											GameForm.EventCall[57] = -GameForm.OfferYasumi[GameForm.OfferIndex];
											GameForm.SisterGoIndex = (sbyte)GameForm.OfferIndex;
											GameForm.SisterGoHuman = (short)GameForm.HumanIndex;
											GameForm.SisterGoRndm100 = (sbyte)GameForm.Rndm(100);
											GameForm.HumanData[GameForm.HumanIndex][1] = GameForm.OfferYasumi[GameForm.OfferIndex];
											GameForm.HumanData[GameForm.HumanIndex][4] = 1;
											GameForm.OfferEnabled[(int)GameForm.OfferIndex] = 3;
											string text;
											int roll = GameForm.Rndm(100);
											if (roll < 50)
											{
												text = MyFormBase.LT("やったぁ!!|みんなに私の腕前を見せるべく頑張ってきます!!");
											}
											else
											{
												text = MyFormBase.LT("楽しい青春の思い出になるように頑張って来ます!!");
											}
											GameForm.AddKaiwa(text, 0, 1, 14, 4, GameForm.JClass((int)GameForm.HumanClass[GameForm.HumanIndex]) + " " + GameForm.ZyuminName[(int)GameForm.HumanZyumin[GameForm.HumanIndex]], (int)GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex));
											GameForm.BackToHome((int)GameForm.HumanIndex);
											GameForm.GyouziIndex = GameForm.GyouziPointIndex[13];
											GameForm.KaiwaNextAction = 2;
										}
										else
										{
											GameForm.EventCall[57] = GameForm.Rndm(8);
											string msg = "そうですね、本業の学力向上を優先するために今回はお断りしましょう。";
											GameForm.AddKaiwa(msg, 0);
										}
									}
									// EventActionMode and EventYesNo are then reset; any non-zero
									// NinkiHenka sends the screen to mode 26, with HenkaBackForm
									// holding the mode just chosen.
									GameForm.EventActionMode = 0;
									GameForm.EventYesNo = -1;
									int changed = 0;
									for (int i = 0; i < 8; i++)
									{
										if (GameForm.NinkiHenka[i % 4][i / 4] != 0)
										{
											changed = 1;
										}
									}
									if (changed == 1)
									{
										GameForm.FormTime = 0;
										GameForm.HenkaBackForm = (sbyte)GameForm.ModeForm;
										GameForm.ModeForm = 26;
									}
								}
								GameForm.KeyTime = -999;
							}
						}
					}
					return true;
				}
			}
		}
	}
}
