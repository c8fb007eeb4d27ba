/*
 * Runs the startup screen. Init sets up the shared singletons, creates the system save on first
 * run, loads the startup image bank, picks one of three startup animations at random, and starts a
 * worker thread that executes Run. The worker moves state_ through boot, optional registration,
 * download and load, and raises loadCnt_ against loadMax_ as it goes. Meanwhile Update and Draw
 * read state_ and the counters on every frame to show a label, dots and a bar, or to handle the
 * error, version-up and finish states. errorFunc_ is a static progress code written before each
 * step, and some error messages include its value.
 */
namespace form
{
	using System;
	using Assets.Scripts.data;
	using kairo.common.cfg;
	using kairo.unity.form;
	using kairo.unity.io;
	using kairo.unity.ui;
	using kairo.unity.util;
	using main;

	public class BootForm : MyFormBase, java.lang.JRunnable
	{
		public BootForm()
			: base(0)
		{
		}

		private const int WAIT = 4;

		private const int RESLOAD_SEB_LOAD = 0;

		private const int RESLOAD_SEB_DOLPHIN = 1;

		/// <summary>
		/// State values are also row indices into softLabels_, which has exactly seven rows, one
		/// for each value from 0 to 6.
		/// </summary>
		private const int STATE_BOOT = 0;

		private const int STATE_DOWNLOAD = 1;

		private const int STATE_LOAD = 2;

		private const int STATE_REGIST = 3;

		private const int STATE_ERROR = 4;

		private const int STATE_FINISH = 5;

		private const int STATE_VERSIONUP = 6;

		/// <summary>
		/// Each phase writes codes in its own range: 1000s in Init, 2000s in Update, 3000s in Draw,
		/// 4000 in InitApp, 5000s in Run and 6000s in Load. The frame calls and the worker both
		/// write it, so a code read on one thread may have come from the other.
		/// </summary>
		public static int errorFunc_ = 0;

		private AppData apdat_;

		private Canvas canvas_;

		private FormManager formMan_;

		private int frame_;

		private int loop_;

		/// <summary>
		/// Each row holds two indices into AppData.softLabels_, passed as the first and second soft
		/// labels for that state. Every row is {0, 0}, so all states show the same labels.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][] { new int[] { 0, 0 }, new int[] { 0, 0 }, new int[] { 0, 0 }, new int[] { 0, 0 }, new int[] { 0, 0 }, new int[] { 0, 0 }, new int[] { 0, 0 } };

		private int bowWait_;

		/// <summary>
		/// This is the progress bar's denominator. Download sets it to the number of data file
		/// names and Load sets it to 154.
		/// </summary>
		private int loadMax_ = 1;

		/// <summary>
		/// This is the bar's numerator. Download starts it at the number of records already stored,
		/// and Load adds one for each image or bank it takes.
		/// </summary>
		private int loadCnt_;

		/// <summary>
		/// Holds the registration reply, and stays null when registration does not run in this
		/// boot. In both cases the finish state switches to the title form.
		/// </summary>
		private byte[] regist_;

		/// <summary>
		/// Created once in the error state. Once it is non-null, later error frames skip building
		/// the dialog and go straight to clearing the form stack.
		/// </summary>
		private SubForm dialog_;

		/// <summary>
		/// The worker sets this message just before it switches to STATE_ERROR, and Update reads it
		/// when it builds the dialog.
		/// </summary>
		private string error_;

		private java.lang.JThread th_;

		/// <summary>
		/// The failing step's exception, passed to SpForm when key bit 2048 is set during error
		/// handling.
		/// </summary>
		private System.Exception e_;

		private ResourceManager resLoad_;

		private int state_;

		/// <summary>
		/// Counts Draw calls without wrapping. Dividing by 10 and taking modulo 2 flips the pose
		/// every 10 frames: frames 0–9 show one pose and 10–19 the other.
		/// </summary>
		internal int NowLoadBarFrame;

		public override string ToString()
		{
			return "BootForm:" + this.state_;
		}

		public override bool Init()
		{
			BootForm.errorFunc_ = 1000;
			base.Init();
			Graphics.SetLineSpace(4);
			this.apdat_ = AppData.GetInstance();
			this.canvas_ = Canvas.GetInstance();
			this.formMan_ = FormManager.GetInstance();
			BootForm.errorFunc_ = 1100;
			GameForm.Rnd = new java.util.JRandom();
			BootForm.errorFunc_ = 1110;
			BootForm.errorFunc_ = 1120;
			this.canvas_.DecideKeyState();
			GameForm.NewGamePara();
			// When LoadSystem returns false, InitApp builds the record stores and a default system
			// save. This must finish before the worker starts, because Run reads and writes
			// sysSave_.ints straight away.
			if (!this.apdat_.LoadSystem())
			{
				this.InitApp();
			}
			BootForm.errorFunc_ = 1130;
			this.canvas_.SetKeyRepeatInterval(10);
			this.canvas_.SetKeyDoubleInterval(4);
			BootForm.errorFunc_ = 1150;
			this.resLoad_ = new ResourceManager(null, null, null, null, null, null, null);
			BootForm.errorFunc_ = 1160;
			// Only load.dat is read here. Its first image is the startup artwork that Draw crops
			// every frame, and Finish disposes both this bank and that image.
			this.resLoad_.Load(Storage.Read(3, false, "load.dat"), 3);
			BootForm.errorFunc_ = 1170;
			GameForm.imgBririlin = this.resLoad_.img[0];
			BootForm.errorFunc_ = 1180;
			Graphics.SetAutoTextLayout(true);
			BootForm.errorFunc_ = 1200;
			this.loop_ = 0;
			this.bowWait_ = 0;
			// Rolls below 20 choose animation 2, 20 to 49 choose 0, and the rest choose 1. For
			// example, a roll of 35 gives 0.
			int roll = AppData.Random(100);
			if (roll < 20)
			{
				GameForm.KidouAnime = 2;
			}
			else if (roll < 50)
			{
				GameForm.KidouAnime = 0;
			}
			else
			{
				GameForm.KidouAnime = 1;
			}
			// The state must be boot before the thread starts. Run acts only on the states it
			// finds, so starting in any other state would skip the boot step and its countdown.
			this.ChangeState(STATE_BOOT);
			BootForm.errorFunc_ = 1300;
			this.error_ = null;
			this.regist_ = null;
			// Run executes on its own thread, so Init returns at once and the form keeps drawing
			// while data is fetched and loaded.
			this.th_ = new java.lang.JThread(this);
			this.th_.Start();
			BootForm.errorFunc_ = 1999;
			return true;
		}

		public override bool Update()
		{
			base.Update();
			BootForm.errorFunc_ = 2000;
			// frame_ cycles from 0 to 15. Draw uses it for the trailing dots, and ChangeState
			// resets it to 0 so the dots restart with each new label.
			this.frame_ = (this.frame_ + 1) % 16;
			// On the first error frame with no dialog yet, Update chooses how to report. If the
			// common bank exists, it pushes an in-game SubForm dialog. Otherwise it shows a
			// platform Dialog and clears the form stack in the same frame.
			if (this.state_ == STATE_ERROR)
			{
				// On a frame after the dialog was pushed, all forms are removed. If key bit 2048
				// is set at that moment, SpForm is pushed with the stored exception.
				if (this.dialog_ != null)
				{
					this.formMan_.RemoveAllForms();
					if ((this.canvas_.GetKeypadState() & 2048) != 0)
					{
						this.formMan_.Push(new SpForm(this.e_));
					}
					return true;
				}
				// resCom_ is created by Load, so the in-game dialog is used only when loading got
				// at least that far in this or an earlier run. Earlier failures fall back to the
				// platform Dialog.
				if (this.apdat_.resCom_ != null)
				{
					this.dialog_ = SubForm.MakeDialog(this.error_);
					return this.formMan_.Push(this.dialog_);
				}
				Dialog dialog =new Dialog(0, "ｴﾗｰ");
				dialog.SetText(this.error_);
				dialog.Show();
				this.formMan_.RemoveAllForms();
				if ((this.canvas_.GetKeypadState() & 2048) != 0)
				{
					this.formMan_.Push(new SpForm(this.e_));
				}
				return true;
			}
			else
			{
				if (this.state_ == STATE_VERSIONUP)
				{
					BootForm.errorFunc_ = 2200;
					// Hands off to Canvas.VersionUp with the configured URL, then returns the
					// result of removing every form.
					Canvas.VersionUp(Config.URL_VERSIONUP);
					return this.formMan_.RemoveAllForms();
				}
				if (this.state_ == STATE_FINISH)
				{
					BootForm.errorFunc_ = 2300;
					Log.Info("STATE_FINISH 1 :" + this.formMan_, null);
					Log.Info("STATE_FINISH 2 :" + this.apdat_.frmTitle_, null);
					if (this.regist_ == null)
					{
						BootForm.errorFunc_ = 2400;
						this.formMan_.ChangeCurrentForm(this.apdat_.frmTitle_);
					}
					else
					{
						BootForm.errorFunc_ = 2500;
						this.formMan_.ChangeCurrentForm(this.apdat_.frmTitle_);
					}
				}
				// Every non-error frame sleeps 50 ms on the calling thread, so each frame on this
				// screen takes at least that long.
				global::java.lang.JThread.Sleep(50L);
				BootForm.errorFunc_ = 2600;
				return true;
			}
		}

		public override void Draw(Graphics g)
		{
			BootForm.errorFunc_ = 3000;
			base.Draw(g);
			int num = 0;
			g.SetColor(34, 185, 255);
			g.FillRect(0f, 0f, (float)this.view_.GetGameWidth(), (float)this.view_.GetHeight());
			// Centers a 240 by 240 area. For example, a game width of 320 and height of 480 give
			// an origin of (40, 120), and later coordinates are relative to it.
			g.SetOrigin((this.view_.GetGameWidth() - 240) / 2, (this.view_.GetGameHeight() - 240) / 2);
			BootForm.errorFunc_ = 3100;
			string text = string.Empty;
			// Builds the dots from frame_: none for 0 to 4, one for 5 to 8, two for 9 to 12, and
			// three for 13 to 15.
			for (int i = 4; i < this.frame_; i += 4)
			{
				text += ".";
			}
			this.NowLoadBarFrame++;
			// Every rectangle below is cut from the one startup image: a block at source y 0, a
			// strip at y 93, and the animated poses from rows at y 102, 127 and 152.
			g.DrawImage(GameForm.imgBririlin, 44, 53, 0, 0, 151, 93);
			g.DrawImage(GameForm.imgBririlin, 97, 223, 0, 93, 50, 9);
			BootForm.errorFunc_ = 3200;
			// Animation 0 draws one pose 145 pixels wide. Animations 1 and 2 draw a 116-pixel pose
			// plus a 30-pixel piece beside it, and 2 adds an 18-pixel piece at x 176. Each pose
			// alternates between two source rows.
			if (GameForm.KidouAnime == 0)
			{
				if (this.NowLoadBarFrame / 10 % 2 == 0)
				{
					g.DrawImage(GameForm.imgBririlin, 50, 71, 0, 102, 145, 25);
				}
				else
				{
					g.DrawImage(GameForm.imgBririlin, 48, 71, 0, 127, 145, 25);
				}
			}
			else
			{
				if (this.NowLoadBarFrame / 10 % 2 == 0)
				{
					g.DrawImage(GameForm.imgBririlin, 50, 71, 0, 102, 116, 25);
					g.DrawImage(GameForm.imgBririlin, 164, 71, 0, 152, 30, 25);
				}
				else
				{
					g.DrawImage(GameForm.imgBririlin, 48, 71, 0, 127, 116, 25);
					g.DrawImage(GameForm.imgBririlin, 163, 71, 30, 152, 30, 25);
				}
				if (GameForm.KidouAnime == 2)
				{
					if (this.NowLoadBarFrame / 10 % 2 == 0)
					{
						g.DrawImage(GameForm.imgBririlin, 176, 71, 78, 152, 18, 25);
					}
					else
					{
						g.DrawImage(GameForm.imgBririlin, 176, 71, 60, 152, 18, 25);
					}
				}
			}
			BootForm.errorFunc_ = 3300;
			if (num <= 1)
			{
				// The bar is drawn in five passes: a 4-pixel dark base at y 131, then one-pixel
				// rows from y 130 to 133 in lighter tones. Every pass starts 44 pixels left of
				// half of DisplayX and uses the same width.
				g.SetColor(64, 40, 50);
				// Bar width is loadCnt_ * 72 / loadMax_, at most 72 px; for example 77 of 154
				// gives 36. loadMax_ starts at 1 and is at least 1 while loading, so the division
				// never hits zero, even when this draws before the worker has run.
				g.FillRect((float)(GameForm.DisplayX / 2 - 36 - 8), 131f, (float)(this.loadCnt_ * 72 / this.loadMax_), 4f);
				g.SetColor(234, 63, 60);
				g.FillRect((float)(GameForm.DisplayX / 2 - 36 - 8), 130f, (float)(this.loadCnt_ * 72 / this.loadMax_), 1f);
				g.SetColor(235, 82, 80);
				g.FillRect((float)(GameForm.DisplayX / 2 - 36 - 8), 131f, (float)(this.loadCnt_ * 72 / this.loadMax_), 1f);
				g.SetColor(235, 110, 107);
				g.FillRect((float)(GameForm.DisplayX / 2 - 36 - 8), 132f, (float)(this.loadCnt_ * 72 / this.loadMax_), 1f);
				g.SetColor(237, 139, 138);
				g.FillRect((float)(GameForm.DisplayX / 2 - 36 - 8), 133f, (float)(this.loadCnt_ * 72 / this.loadMax_), 1f);
			}
			// The boot state shows no label. Each of the other three working states draws its
			// label twice, one pixel apart in two colors, followed by the dots.
			if (this.state_ == STATE_BOOT)
			{
			}
			else if (this.state_ == STATE_DOWNLOAD)
			{
				g.SetColor(20, 60, 120);
				g.DrawString(MyFormBase.LT("ﾃﾞｰﾀ取得中") + text, (float)(GameForm.DisplayX / 2 - 36 - 8), 113f);
				g.SetColor(240, 240, 240);
				g.DrawString(MyFormBase.LT("ﾃﾞｰﾀ取得中") + text, (float)(GameForm.DisplayX / 2 - 36 - 8), 114f);
			}
			else if (this.state_ == STATE_LOAD)
			{
				g.SetColor(20, 60, 120);
				g.DrawString(MyFormBase.LT("ｱﾌﾟﾘ起動中") + text, (float)(GameForm.DisplayX / 2 - 36 - 8), 113f);
				g.SetColor(240, 240, 240);
				g.DrawString(MyFormBase.LT("ｱﾌﾟﾘ起動中") + text, (float)(GameForm.DisplayX / 2 - 36 - 8), 114f);
			}
			else if (this.state_ == STATE_REGIST)
			{
				g.SetColor(20, 60, 120);
				g.DrawString(MyFormBase.LT("認証中") + text, (float)(GameForm.DisplayX / 2 - 36 - 8), 113f);
				g.SetColor(240, 240, 240);
				g.DrawString(MyFormBase.LT("認証中") + text, (float)(GameForm.DisplayX / 2 - 36 - 8), 114f);
			}
			BootForm.errorFunc_ = 3400;
		}

		public override bool Resume()
		{
			return base.Resume();
		}

		/// <summary>
		/// GameForm.imgBririlin is shared static state, so after this any code that draws it sees
		/// null. The startup bank that owns it is disposed as well.
		/// </summary>
		public override bool Finish()
		{
			base.Finish();
			if (this.resLoad_ != null)
			{
				this.resLoad_.Dispose();
			}
			this.resLoad_ = null;
			if (GameForm.imgBririlin != null)
			{
				GameForm.imgBririlin.Dispose();
			}
			GameForm.imgBririlin = null;
			return true;
		}

		/// <summary>
		/// Draws a separate progress box at fixed coordinates. The bar width is cnt * 70 / max, so
		/// 3 of 10 gives 21 pixels. loop_ advances on every call and wraps at int.MaxValue.
		/// </summary>
		public void LoadBox(Graphics g, string str, int cnt, int max)
		{
			this.loop_ = (this.loop_ + 1) % int.MaxValue;
			// Skips the bar when max is zero or negative, which avoids dividing by zero.
			if (max > 0)
			{
				g.SetColor(Graphics.GetColorOfRGB(0, 102, 102));
				g.FillRect(58f, 130f, (float)(cnt * 70 / max), 4f);
				g.SetColor(Graphics.GetColorOfRGB(0, 212, 142));
				g.FillRect(58f, 129f, (float)(cnt * 70 / max), 1f);
				g.SetColor(Graphics.GetColorOfRGB(0, 233, 154));
				g.FillRect(58f, 130f, (float)(cnt * 70 / max), 1f);
				g.SetColor(Graphics.GetColorOfRGB(0, 249, 170));
				g.FillRect(58f, 131f, (float)(cnt * 70 / max), 1f);
				g.SetColor(Graphics.GetColorOfRGB(20, 255, 204));
				g.FillRect(58f, 132f, (float)(cnt * 70 / max), 1f);
			}
			g.SetColor(Graphics.GetColorOfRGB(154, 211, 223));
			g.DrawString(str, 58f, 110f);
			g.SetColor(Graphics.GetColorOfRGB(17, 36, 115));
			g.DrawString(str, 58f, 109f);
		}

		/// <summary>
		/// The state indexes softLabels_ directly, so a value outside 0 to 6 throws
		/// IndexOutOfRangeException before state_ is changed.
		/// </summary>
		private void ChangeState(int state)
		{
			int[] labels = BootForm.softLabels_[state];
			base.SetSoftLabel(AppData.softLabels_[labels[0]], AppData.softLabels_[labels[1]], null, null);
			this.state_ = state;
			this.frame_ = 0;
		}

		/// <summary>
		/// Builds the first-run stores: store 0 gets five records of the listed sizes. Then a
		/// default system save is built and saved. The finally block closes store 0 even if
		/// AddRecord throws, and the exception then leaves Init.
		/// </summary>
		private void InitApp()
		{
			Log.Info("BootForm.initApp()_開始", null);
			BootForm.errorFunc_ = 4000;
			RecordStore.CreateRecordStore();
			MonkeyForBanhao.IsCreateRecordStoreOK = true;
			RecordStore recordStore = null;
			try
			{
				recordStore = RecordStore.OpenRecordStore(0);
				recordStore.AddRecord(2048);
				recordStore.AddRecord(81920);
				recordStore.AddRecord(81920);
				recordStore.AddRecord(81920);
				recordStore.AddRecord(81920);
			}
			finally
			{
				if (recordStore != null)
				{
					recordStore.CloseRecordStore();
				}
				recordStore = null;
			}
			this.apdat_.InitSystemSaveData();
			// Stores 0 when MyFormBase.Jp() returns true and 1 otherwise.
			this.apdat_.sysSave_.ints[13] = (MyFormBase.Jp() ? 0 : 1);
			this.apdat_.SaveSystem();
			Log.Info("BootForm.initApp()_完了", null);
		}

		/// <summary>
		/// Worker entry point. States run in the order boot, optional registration, the download
		/// until it is complete, load, then finish; a failure switches to the error state and returns, so later steps are skipped.
		/// </summary>
		public void Run()
		{
			BootForm.errorFunc_ = 5000;
			// Resets the counters before any step runs, so Draw shows an empty bar over a
			// denominator of 1 during boot and registration.
			this.loadMax_ = 1;
			this.loadCnt_ = 0;
			try
			{
				if (this.state_ == STATE_BOOT)
				{
					BootForm.errorFunc_ = 5100;
					try
					{
						// Raises ints[0] to at least 100 and saves it at once.
						if (this.apdat_.sysSave_.ints[0] < 100)
						{
							this.apdat_.sysSave_.ints[0] = 100;
							this.apdat_.SaveSystem();
						}
						// ints[4] is a countdown that is decremented and saved on every boot. At
						// zero or below, and only with Config.REGIST_ENABLE, registration runs.
						// For example, 1 drops to 0, registration follows, and a successful
						// registration resets the countdown to 30.
						this.apdat_.sysSave_.ints[4]--;
						Log.Info("認証まで " + this.apdat_.sysSave_.ints[4] + " 認証フラグ Config.REGIST_ENABLE = " + Config.REGIST_ENABLE + " デバッグフラグ Config.DEBUG = " + Config.DEBUG, null);
						this.apdat_.SaveSystem();
						if (this.apdat_.sysSave_.ints[4] <= 0 && Config.REGIST_ENABLE)
						{
							this.ChangeState(STATE_REGIST);
						}
						else
						{
							this.ChangeState(STATE_LOAD);
						}
					}
					catch (Exception e)
					{
						if (Config.PRINT)
						{
							Log.Info(e);
						}
						this.e_ = e;
						// The appended code is errorFunc_ as it stands now, which may be a value
						// that Update or Draw wrote after the 5100 set above.
						this.error_ = "読み込みに失敗しました。a" + BootForm.errorFunc_;
						this.ChangeState(STATE_ERROR);
						return;
					}
				}
				if (this.state_ == STATE_REGIST)
				{
					BootForm.errorFunc_ = 5400;
					try
					{
						this.regist_ = this.apdat_.CgiRegist("-1", "0");
						this.apdat_.sysSave_.ints[4] = 30;
						this.apdat_.SaveSystem();
						this.ChangeState(STATE_LOAD);
					}
					catch (Exception e2)
					{
						if (Config.PRINT)
						{
							Log.Info(e2);
						}
						this.e_ = e2;
						// Network failures use AppData's HTTP error text instead of the code-based
						// message.
						this.error_ = this.apdat_.GetHttpErrorText();
						this.ChangeState(STATE_ERROR);
						return;
					}
				}
				// Until bit 1 of ints[1] marks it complete, the data is fetched before loading.
				if (this.state_ == STATE_LOAD && !BitUtil.Check(this.apdat_.sysSave_.ints[1], 1))
				{
					this.ChangeState(STATE_DOWNLOAD);
				}
				if (this.state_ == STATE_DOWNLOAD)
				{
					BootForm.errorFunc_ = 5200;
					try
					{
						this.Download();
						this.ChangeState(STATE_LOAD);
					}
					catch (Exception e4)
					{
						if (Config.PRINT)
						{
							Log.Info(e4);
						}
						this.e_ = e4;
						this.error_ = this.apdat_.GetHttpErrorText();
						this.ChangeState(STATE_ERROR);
						return;
					}
				}
				if (this.state_ == STATE_LOAD)
				{
					BootForm.errorFunc_ = 5300;
					try
					{
						this.Load();
						if (this.apdat_.sysSave_.ints[4] <= 0)
						{
							this.ChangeState(STATE_REGIST);
						}
					}
					catch (Exception ex3)
					{
						if (Config.PRINT)
						{
							Log.Info(ex3);
						}
						this.e_ = ex3;
						this.error_ = "読み込みに失敗しました。b" + BootForm.errorFunc_;
						this.ChangeState(STATE_ERROR);
						return;
					}
				}
				BootForm.errorFunc_ = 5600;
				this.ChangeState(STATE_FINISH);
			}
			finally
			{
				// Cleared whichever way Run exits, including the early returns after errors.
				this.th_ = null;
			}
		}

		/// <summary>
		/// Resumes a partial download. Store 1 keeps one record per fetched file, so fetching and
		/// loadCnt_ both start at its record count. With 10 names and 4 records, files 4 to 9 are
		/// fetched and the bar starts at 4/10. Bit 1 of ints[1] is set only after every file is
		/// stored, so a failure leaves it clear and the next boot resumes.
		/// </summary>
		public void Download()
		{
			string[] fileNames = AppData.strDatFileName_;
			RecordStore recordStore = RecordStore.OpenRecordStore(1);
			this.loadMax_ = fileNames.Length;
			this.loadCnt_ = recordStore.GetNumRecords();
			try
			{
				for (int i = recordStore.GetNumRecords(); i < fileNames.Length; i++)
				{
					byte[] record = this.apdat_.PhpDlFile2(null, fileNames[i]);
					recordStore.AddRecord(record);
					this.loadCnt_++;
				}
			}
			finally
			{
				recordStore.CloseRecordStore();
			}
			this.apdat_.sysSave_.ints[1] = BitUtil.On(this.apdat_.sysSave_.ints[1], 1);
			this.apdat_.SaveSystem();
			global::java.lang.JThread.Sleep(100L);
			if (Config.PRINT)
			{
				Log.Info(string.Concat(new object[]
				{
					"ダウンロード=",
					this.loadCnt_,
					"/",
					this.loadMax_
				}), null);
			}
		}

		/// <summary>
		/// Replaces each shared AppData bank, disposing any previous one first, and copies chosen
		/// images into GameForm statics. The fixed increments add up to 31, so the bar reaches 154
		/// only when DDAnimalMax, DDBillMax, DDBodyMax and DDRoadMax add up to 123.
		/// </summary>
		public void Load()
		{
			BootForm.errorFunc_ = 6000;
			this.loadMax_ = 154;
			this.loadCnt_ = 0;
			if (this.apdat_.resCom_ != null)
			{
				this.apdat_.resCom_.Dispose();
			}
			this.apdat_.resCom_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resCom_.Load(Storage.Read(3, false, "com.dat"), 3);
			GameForm.imgMain = this.apdat_.resCom_.img[88];
			GameForm.imgCursorNo = this.apdat_.resCom_.img[89];
			this.loadCnt_++;
			if (this.apdat_.resComTouch_ != null)
			{
				this.apdat_.resComTouch_.Dispose();
			}
			this.apdat_.resComTouch_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resComTouch_.Load(Storage.Read(3, false, "comtouch.dat"), 3);
			GameForm.imgComTouch_ = this.apdat_.resComTouch_.img[61];
			this.loadCnt_++;
			this.loadCnt_++;
			BootForm.errorFunc_ = 6100;
			if (this.apdat_.resAnimal_ != null)
			{
				this.apdat_.resAnimal_.Dispose();
			}
			this.apdat_.resAnimal_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resAnimal_.Load(Storage.Read(3, false, "animal.dat"), 3);
			// The animal, bill and body loops take images straight from index 0 of their banks,
			// and each copied image advances the bar by one.
			for (int i = 0; i < GameForm.DDAnimalMax; i++)
			{
				GameForm.imgAnimal[i] = this.apdat_.resAnimal_.img[i];
				this.loadCnt_++;
			}
			if (this.apdat_.resBill_ != null)
			{
				this.apdat_.resBill_.Dispose();
			}
			this.apdat_.resBill_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resBill_.Load(Storage.Read(3, false, "bill.dat"), 3);
			for (int j = 0; j < GameForm.DDBillMax; j++)
			{
				GameForm.imgBill[j] = this.apdat_.resBill_.img[j];
				this.loadCnt_++;
			}
			if (this.apdat_.resBody_ != null)
			{
				this.apdat_.resBody_.Dispose();
			}
			this.apdat_.resBody_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resBody_.Load(Storage.Read(3, false, "body.dat"), 3);
			for (int k = 0; k < GameForm.DDBodyMax; k++)
			{
				GameForm.imgBody[k] = this.apdat_.resBody_.img[k];
				this.loadCnt_++;
			}
			BootForm.errorFunc_ = 6200;
			if (this.apdat_.resBodyOp_ != null)
			{
				this.apdat_.resBodyOp_.Dispose();
			}
			this.apdat_.resBodyOp_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resBodyOp_.Load(Storage.Read(3, false, "body_op.dat"), 3);
			GameForm.imgBodyBoat = this.apdat_.resBodyOp_.img[0];
			this.loadCnt_++;
			GameForm.imgBodyFish = this.apdat_.resBodyOp_.img[1];
			this.loadCnt_++;
			GameForm.imgBodyOp[0] = this.apdat_.resBodyOp_.img[2];
			this.loadCnt_++;
			GameForm.imgBodyOp[1] = this.apdat_.resBodyOp_.img[3];
			this.loadCnt_++;
			GameForm.imgBodyOp[2] = this.apdat_.resBodyOp_.img[4];
			this.loadCnt_++;
			GameForm.imgBodyOp[3] = this.apdat_.resBodyOp_.img[5];
			this.loadCnt_++;
			if (this.apdat_.resEvent_ != null)
			{
				this.apdat_.resEvent_.Dispose();
			}
			this.apdat_.resEvent_ = new ResourceManager(null, null, null, null, null, null, null);
			// event.dat and home.dat are loaded into their banks without copying any images out or
			// advancing the bar.
			this.apdat_.resEvent_.Load(Storage.Read(3, false, "event.dat"), 3);
			if (this.apdat_.resOther_ != null)
			{
				this.apdat_.resOther_.Dispose();
			}
			this.apdat_.resOther_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resOther_.Load(Storage.Read(3, false, "other.dat"), 3);
			GameForm.imgDataIcon = this.apdat_.resOther_.img[0];
			this.loadCnt_++;
			GameForm.imgDestruct = this.apdat_.resOther_.img[1];
			this.loadCnt_++;
			GameForm.imgFire = this.apdat_.resOther_.img[2];
			this.loadCnt_++;
			GameForm.imgFuki = this.apdat_.resOther_.img[3];
			this.loadCnt_++;
			GameForm.imgFuki2 = this.apdat_.resOther_.img[4];
			this.loadCnt_++;
			GameForm.imgGariben = this.apdat_.resOther_.img[5];
			this.loadCnt_++;
			GameForm.imgHeart = this.apdat_.resOther_.img[6];
			this.loadCnt_++;
			GameForm.imgInterface = this.apdat_.resOther_.img[7];
			this.loadCnt_++;
			GameForm.imgInterface2 = this.apdat_.resOther_.img[8];
			this.loadCnt_++;
			GameForm.imgItem = this.apdat_.resOther_.img[9];
			this.loadCnt_++;
			GameForm.imgKirakira = this.apdat_.resOther_.img[10];
			this.loadCnt_++;
			GameForm.imgKouzi = this.apdat_.resOther_.img[11];
			this.loadCnt_++;
			GameForm.imgNum = this.apdat_.resOther_.img[12];
			this.loadCnt_++;
			GameForm.imgYorokobi = this.apdat_.resOther_.img[13];
			this.loadCnt_++;
			BootForm.errorFunc_ = 6300;
			if (this.apdat_.resFace_ != null)
			{
				this.apdat_.resFace_.Dispose();
			}
			this.apdat_.resFace_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resFace_.Load(Storage.Read(3, false, "face.dat"), 3);
			GameForm.imgFace[0] = this.apdat_.resFace_.img[0];
			this.loadCnt_++;
			GameForm.imgFace[1] = this.apdat_.resFace_.img[1];
			this.loadCnt_++;
			GameForm.imgFace[2] = this.apdat_.resFace_.img[2];
			this.loadCnt_++;
			if (this.apdat_.resHome_ != null)
			{
				this.apdat_.resHome_.Dispose();
			}
			this.apdat_.resHome_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resHome_.Load(Storage.Read(3, false, "home.dat"), 3);
			if (this.apdat_.resMap_ != null)
			{
				this.apdat_.resMap_.Dispose();
			}
			this.apdat_.resMap_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resMap_.Load(Storage.Read(3, false, "map.dat"), 3);
			GameForm.imgFence = this.apdat_.resMap_.img[0];
			this.loadCnt_++;
			GameForm.imgFloorEdge = this.apdat_.resMap_.img[2];
			this.loadCnt_++;
			for (int l = 0; l < GameForm.DDRoadMax; l++)
			{
				// Road images start at index 3 of the map bank, after the fence at 0 and the floor
				// edge at 2.
				GameForm.imgRoad[l] = this.apdat_.resMap_.img[3 + l];
				this.loadCnt_++;
			}
			if (this.apdat_.resSeason_ != null)
			{
				this.apdat_.resSeason_.Dispose();
			}
			this.apdat_.resSeason_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resSeason_.Load(Storage.Read(3, false, "season.dat"), 3);
			GameForm.imgSeason = this.apdat_.resSeason_.img[0];
			this.loadCnt_++;
			GameForm.imgSeasonB = this.apdat_.resSeason_.img[4];
			this.loadCnt_++;
			if (this.apdat_.resSound_ != null)
			{
				this.apdat_.resSound_.Dispose();
			}
			this.apdat_.resSound_ = null;
			this.apdat_.resSound_ = new ResourceManager(null, null, null, null, null, null, null);
			// The sound bank is loaded from an AppData file-name table rather than Storage.Read.
			// Every BGM entry loops with SetLoop(-1) and gets sound type 0, and every SE entry
			// gets type 1.
			this.apdat_.resSound_.Load(AppData.RSFILENAMESS[1][4], 3);
			for (int m = 0; m < AppData.BGM.Length; m++)
			{
				this.apdat_.resSound_.sound[AppData.BGM[m]].SetLoop(-1);
				this.apdat_.resSound_.sound[AppData.BGM[m]].SetSoundType(0);
			}
			for (int n = 0; n < AppData.SE.Length; n++)
			{
				this.apdat_.resSound_.sound[AppData.SE[n]].SetSoundType(1);
			}
			BootForm.errorFunc_ = 6500;
			this.loadCnt_++;
			// Delays Run's switch to STATE_FINISH by one second after the last step.
			global::java.lang.JThread.Sleep(1000L);
			if (Config.PRINT)
			{
				Log.Info(string.Concat(new object[]
				{
					"読み込み=",
					this.loadCnt_,
					"/",
					this.loadMax_
				}), null);
			}
		}

		/// <summary>
		/// Takes the second line of the reply and its first comma-separated field as the score. An
		/// empty or zero field clears lngs[0] and lngs[1]. Any other value goes into both, and
		/// strs[0] gets a label. The system save is then written.
		/// </summary>
		public void UpdateScoreFromNetwork()
		{
			byte[] reply = this.apdat_.CgiGetScore("0");
			string line = StringUtil.Split(java.lang.JString.New(reply), "\n")[1];
			string[] fields = StringUtil.Split(line, ",");
			if (java.lang.StringEx.Length(fields[0]) == 0 || java.lang.JLong.ParseLong(fields[0]) == 0L)
			{
				this.apdat_.sysSave_.lngs[0] = 0L;
				this.apdat_.sysSave_.lngs[1] = 0L;
			}
			else
			{
				long score = java.lang.JLong.ParseLong(fields[0]);
				this.apdat_.sysSave_.lngs[0] = score;
				this.apdat_.sysSave_.lngs[1] = score;
				this.apdat_.sysSave_.strs[0] = "[以前のスコア]";
			}
			this.apdat_.SaveSystem();
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
