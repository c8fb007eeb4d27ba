using System;
using System.IO;
using System.Text;
using form;
using java.io;
using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.io;
using kairo.unity.net;
using kairo.unity.ui;
using kairo.unity.util;
using system;

namespace main
{
	/// <summary>
	/// App-wide state: the main forms, the system and game saves, the resource packs, sound and the
	/// shared drawing routines.
	/// </summary>
	public class AppData
	{
		/// <summary>
		/// Pack file names by record store and record. Store 1 holds the downloaded data: record 0 the
		/// language archive, 1 the common pack, 3 the game pack, 4 the sound pack.
		/// </summary>
		public static string[][] RSFILENAMESS = new string[][]
		{
			new string[0],
			new string[] { "lang.dat", "com.dat", "comtouch.dat", "game.dat", "sound.dat" },
		};

		/// <summary>Data files downloaded into record store 1, in record order.</summary>
		public static string[] strDatFileName_ = RSFILENAMESS[1];

		/// <summary>Sound indexes of the sound pack (32 sounds): music first, then effects.</summary>
		public static int[] BGM = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
		public static int[] SE = new int[] { 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31 };

		/// <summary>Soft-key labels by id (0 none, 3 back, 7 save, 11 site link).</summary>
		public static string[] softLabels_ = new string[] { "", "決定", "ﾒﾆｭｰ", "戻る", "はい", "いいえ", "閉じる", "ｾｰﾌﾞ", "次へ", "前へ", "中止", "ｻｲﾄ" };

		private static AppData instance_;

		public BootForm frmBoot_;
		public TitleForm frmTitle_;
		public GameForm frmGame_;

		/// <summary>Help pages; the last one is the about page.</summary>
		public string[] manualTexts_;

		/// <summary>System save: store 0 record 0.</summary>
		public SaveData sysSave_;
		/// <summary>Game save; null while no game is loaded.</summary>
		public SaveData save_;

		public ResourceManager resGame_;
		public ResourceManager resCom_;
		public ResourceManager resComTouch_;
		public ResourceManager resAnimal_;
		public ResourceManager resBill_;
		public ResourceManager resBody_;
		public ResourceManager resBodyOp_;
		public ResourceManager resEvent_;
		public ResourceManager resOther_;
		public ResourceManager resFace_;
		public ResourceManager resHome_;
		public ResourceManager resMap_;
		public ResourceManager resSeason_;
		public ResourceManager resSound_;

		private string httpError_;

		private AppData()
		{
			frmBoot_ = new BootForm();
			frmTitle_ = new TitleForm();
			frmGame_ = new GameForm();
			// One page a line; <br> breaks a line within a page.
			manualTexts_ = Encoding.UTF8.GetString(Storage.Read(3, false, "manual.txt")).TrimEnd('\n').Split('\n');
		}

		public static AppData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new AppData();
			}
			return instance_;
		}

		public static void Gc()
		{
			GC.Collect();
		}

		public static string CommaSeparate(long value)
		{
			return MyFormBase.Comma(value);
		}

		public static int Random(int n)
		{
			return System.Random.Shared.Next(n);
		}

		public static int ClampMin(int value, int min)
		{
			return (value < min) ? min : value;
		}

		// Saves.

		/// <summary>False on a first launch: no system record yet, or the empty one InitApp made.</summary>
		public bool LoadSystem()
		{
			try
			{
				// Two blocks, each led by its length: sysSave_, then the online service's part.
				InputStream stream = new InputStream(RecordStore.ReadRecord(0, 0));
				sysSave_ = SaveData.Read(StreamUtil.Read(stream, true));
				KairoService.GetInstance().Load(StreamUtil.Read(stream, true));
			}
			catch (IOException)
			{
				return false;
			}
			if (sysSave_.ints.Length == 0)
			{
				return false;
			}
			ReflectSoundLevels();
			return true;
		}

		public void InitSystemSaveData()
		{
			sysSave_ = new SaveData(16, 2, 11);
			sysSave_.ints[0] = 100;
			sysSave_.ints[2] = 3;
			sysSave_.ints[3] = 3;
			// The countdown is decremented before it is checked, so 1 registers on the first boot.
			sysSave_.ints[4] = 1;
			sysSave_.ints[12] = -1;
			sysSave_.ints[14] = 1;
			ReflectSoundLevels();
		}

		public void SaveSystem()
		{
			OutputStream os = new OutputStream();
			StreamUtil.Write(os, sysSave_.Write(), true);
			StreamUtil.Write(os, KairoService.GetInstance().Write(), true);
			RecordStore.WriteRecord(0, 0, os.ToByteArray());
		}

		/// <summary>
		/// Game save, store 0 record 1: three blocks, each led by its length: save_, GameForm's state
		/// and the online service's game part. A fresh or deleted record leads with length 0: no game.
		/// </summary>
		public void SaveGame()
		{
			OutputStream os = new OutputStream();
			StreamUtil.Write(os, save_.Write(), true);
			StreamUtil.Write(os, GameForm.WriteGame(), true);
			StreamUtil.Write(os, KairoService.GetInstance().WriteGame(), true);
			RecordStore.WriteRecord(0, 1, os.ToByteArray());
		}

		/// <summary>Both kinds (KairoService.SaveAll) are this one record.</summary>
		public void SaveGame(bool b)
		{
			SaveGame();
		}

		/// <summary>Loads the game save into save_, GameForm and the service; false when there is none.</summary>
		public bool LoadGame()
		{
			InputStream stream = new InputStream(RecordStore.ReadRecord(0, 1));
			byte[] save = StreamUtil.Read(stream, true);
			if (save.Length == 0)
			{
				return false;
			}
			save_ = SaveData.Read(save);
			GameForm.LoadGame(StreamUtil.Read(stream, true));
			KairoService.GetInstance().LoadGame(StreamUtil.Read(stream, true));
			return true;
		}

		public void DeleteGame()
		{
			RecordStore.WriteRecord(0, 1, new byte[4]);
			save_ = null;
		}

		// Game server.

		public byte[] CgiRegist(string id, string pass)
		{
			return Post("regist", "id=" + Uri.EscapeDataString(id) + "&pass=" + Uri.EscapeDataString(pass));
		}

		public byte[] CgiGetScore(string id)
		{
			return Post("score/get", "id=" + Uri.EscapeDataString(id));
		}

		public byte[] PhpDlFile2(object unused, string fileName)
		{
			return Post("dl", "file=" + Uri.EscapeDataString(fileName));
		}

		public string GetHttpErrorText()
		{
			return "通信に失敗しました。\n" + httpError_;
		}

		/// <summary>A game-server call (the ranking's too); a failure is kept for GetHttpErrorText.</summary>
		internal byte[] Post(string cgi, string body)
		{
			try
			{
				return Http.Post(Config.URL_SERVER + cgi, Encoding.UTF8.GetBytes(body));
			}
			catch (IOException e)
			{
				httpError_ = e.Message;
				throw;
			}
		}

		// Forms and keys.

		public bool IsTopForm(FormBase form)
		{
			return FormManager.GetInstance().GetTopForm() == form;
		}

		/// <summary>True when a soft key of the top form shows label id and was pressed this frame.</summary>
		public bool IsPushSoftLabel(int label)
		{
			string[] labels = FormManager.GetInstance().GetTopForm().GetSoftLabels();
			Canvas canvas = Canvas.GetInstance();
			return (labels[0] == softLabels_[label] && canvas.CheckKeyPulse(Canvas.KEY_SOFT1))
				|| (labels[1] == softLabels_[label] && canvas.CheckKeyPulse(Canvas.KEY_SOFT2));
		}

		public bool IsPushSoftLabel(int label, int keyCode)
		{
			return IsPushSoftLabel(label) || Canvas.GetInstance().CheckKeyPulse(keyCode);
		}

		/// <summary>Closes every menu SubForm on the stack.</summary>
		public bool RemoveAllMenuForms()
		{
			FormManager formMan = FormManager.GetInstance();
			for (int i = formMan.GetFormsNum() - 1; i >= 0; i--)
			{
				SubForm sub = formMan.GetForm(i) as SubForm;
				if (sub != null && sub.IsMenu())
				{
					sub.Pop();
				}
			}
			return true;
		}

		// Sound.

		/// <summary>The saved BGM and effect levels 0..5 (sysSave_.ints[2], [3]) on the player: volume ×51, 0 mutes.</summary>
		private void ReflectSoundLevels()
		{
			SoundPlayer sp = SoundPlayer.GetInstance();
			for (int ch = 0; ch < 2; ch++)
			{
				sp.SetVolume(ch, sysSave_.ints[2 + ch] * 51);
				sp.SetMute(ch, sysSave_.ints[2 + ch] == 0);
			}
			sp.ReflectVolumeAndMute();
		}

		public void PlaySe(int id)
		{
			SoundPlayer.GetInstance().Play(resSound_.sound[id]);
		}

		/// <summary>A request for the music already playing is ignored (callers ask every frame).</summary>
		public void PlayBgm(int id)
		{
			SoundPlayer sp = SoundPlayer.GetInstance();
			if (sp.GetPlaying() != resSound_.sound[id])
			{
				sp.Play(resSound_.sound[id]);
			}
		}

		/// <summary>Music stays muted while the jingle plays (Main.SetJingle).</summary>
		public void PlayJingle(int id)
		{
			Main.SetJingle(resSound_.sound[id]);
			SoundPlayer.GetInstance().Play(resSound_.sound[id]);
		}

		// Drawing.

		/// <summary>A window with a 16-pixel title bar, centred on 120,120.</summary>
		public void DrawWindow(Graphics g, int width, int height, int style, string title)
		{
			int x = 120 - width / 2;
			int y = 120 - height / 2;
			g.SetColor(248, 244, 228);
			g.FillRect(x, y, width, height);
			g.SetColor(70, 110, 190);
			g.FillRect(x, y, width, 16);
			g.SetColor(60, 40, 30);
			g.DrawRect(x, y, width - 1, height - 1);
			g.SetColor(255, 255, 255);
			g.DrawString(title, 120, y + 2, Graphics.HCENTER);
		}

		public void DrawBox(Graphics g, int left, int top, int right, int bottom)
		{
			g.SetColor(255, 255, 250);
			g.FillRect(left, top, right - left + 1, bottom - top + 1);
			g.SetColor(120, 100, 80);
			g.DrawRect(left, top, right - left, bottom - top);
		}

		/// <summary>Digits drawn with sprite set seb[sebIndex] of the common pack, one frame a digit.</summary>
		public void DrawNumImage(Graphics g, int sebIndex, string digits, int x, int y, int arg, int anchor)
		{
			SpriteSet seb = resCom_.seb[sebIndex];
			int[] sprite = seb.GetSprite(0, 0);
			if ((anchor & Graphics.RIGHT) != 0)
			{
				x -= digits.Length * sprite[4];
			}
			if ((anchor & Graphics.BASELINE) != 0)
			{
				y -= sprite[5];
			}
			for (int i = 0; i < digits.Length; i++)
			{
				seb.DrawFrame(g, x + i * sprite[4], y, resCom_.img, digits[i] - '0', arg);
			}
		}

		public void DrawNumImage(Graphics g, int sebIndex, long value, int x, int y, int arg, int anchor)
		{
			DrawNumImage(g, sebIndex, value.ToString(), x, y, arg, anchor);
		}

		/// <summary>[0] left and [1] right of part index when left..right is split into parts with space between them.</summary>
		public int[] GetEvenlyDivisionArea(int left, int right, int parts, int index, int space)
		{
			int width = (right - left - space * (parts - 1)) / parts;
			int l = left + index * (width + space);
			return new int[] { l, l + width };
		}
	}
}
