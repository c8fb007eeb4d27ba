/*
 * Runs the application lifecycle for the form-based UI on Unity. OnCreate initializes the plugin,
 * starts the streaming coroutines, sets a 240x280 viewport, shows the boot form and then loads the
 * soft-key and text tables from a record archive. OnUpdate drives the FormManager each frame and
 * applies debug frame-rate overrides. It turns any exception into an error dialog, appends a log
 * to the system save when one exists, and terminates once no forms remain. SetJingle and OnUpdate
 * share the static jingle_ and jingleWait_: channel 0 stays muted while a jingle is set and is
 * restored after a countdown.
 */
using System;
using data;
using form;
using java.lang;
using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;
using analytics;
using SoundPlayer = kairo.unity.ui.SoundPlayer;
using Canvas = kairo.unity.ui.Canvas;
using Graphics = kairo.unity.ui.Graphics;
using UnityEngine;
using native;

namespace main
{
	public class Main : IApplication
	{
		/// <summary>
		/// While this is non-null, channel 0 is muted; OnUpdate clears it through SetJingle(null)
		/// once the countdown in jingleWait_ runs out.
		/// </summary>
		new public static SoundBase jingle_;
		// メモ音用のｳｪｲﾄ管理です。
		new public static int jingleWait_;
		
		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public Main() : base()
		{
			Init(this);
		}
		
		/// <summary>
		/// アプリへのポインタを返すメソッド。
		/// </summary>
		/// <returns>アプリケーションへのポインタオブジェクト</returns>
		new public static Main GetInstance()
		{
			// The cast throws InvalidCastException if the current application is not a Main.
			return (Main)(IApplication.GetCurrentApp());
		}
		
		/// <summary>
		/// 生成時処理メソッド。
		/// </summary>
		protected override void OnCreate()
		{
			base.OnCreate();
            AppPlugin.Init(Language.Get(), Config.PRINT, Config.BASE64_PUBLIC_KEY);
            Starter.CreateGlobalScript();

            StreamingData streamingData = StreamingData.GetInstance();
            // Both coroutines run asynchronously, so OnCreate continues without waiting for the
            // ban-word data or the storage copy to finish.
            this.StartCoroutine(streamingData.LoadBanWordData());
            this.StartCoroutine(Assets.Scripts.data.MonkeyForBanhao.GetInstance().FirstTimeCopyStorage());

            SetViewport(240, 280);
            
			AppData appData = AppData.GetInstance();
			Canvas canvas = Canvas.GetInstance();
			canvas.SetBackground(Graphics.GetColorOfRGB(0, 0, 0));

			FormManager fMgr = FormManager.GetInstance();
			canvas.SetDisplayCurrent(this);
			// The boot form is made current before the language tables are read below.
			fMgr.ChangeCurrentForm(appData.frmBoot_);
			
			//言語ﾘｿｰｽの読込
			JarInflater jar = null;
			try
			{
				string[] tbl;
				string[][] kaitou;
				// Any exception while reading or parsing record (1, 0) is swallowed and logged
				// only when PRINT is set, which leaves any table not yet loaded unset.
				jar = new JarInflater(RecordStore.ReadRecord(1, 0));
				tbl = StringUtil.LoadStringArray(jar, "softkey.txt");
				if (tbl != null)
				{
					kaitou = new string[tbl.Length][];
					for (int i = 0; i < kaitou.Length; i++)
					{
						// Each line of softkey.txt becomes one row of columns split on tab
						// characters.
						kaitou[i] = StringUtil.Split(tbl[i], "\t", false, false, false);
					}
					Language.SetSoftLabelTable(kaitou);
				}
				tbl = StringUtil.LoadStringArray(jar, "text.txt");
				if (tbl != null)
				{
					kaitou = new string[tbl.Length][];
					for (int i = 0; i < tbl.Length; i++)
					{
						// Literal backslash-n sequences in text.txt become real line breaks before
						// the line is split into columns.
						tbl[i] = StringUtil.Replace(tbl[i], "\\n", "\n");
						kaitou[i] = StringUtil.Split(tbl[i], "\t", false, false, false);
					}
					Language.SetTextTable(kaitou);
				}
			}
			catch (Exception e)
			{
				if (Config.PRINT)
				{
					Log.Info(e);
				}
			}
			finally
			{
				// The archive is closed whether loading succeeded or threw.
				if (jar != null)
				{
					jar.Close();
				}
			}
		}
		
		/// <summary>
		/// 毎ﾌﾚｰﾑ呼ばれるﾒｿｯﾄﾞ。
		/// ﾌﾚｰﾑ、ﾀｲﾏｰ、ﾙｰﾌﾟ処理等を行います。
		/// </summary>
		protected override void OnUpdate()
		{
			AppData appData = AppData.GetInstance();
			Canvas can = Canvas.GetInstance();
			FormManager fMgr = FormManager.GetInstance();
			try
			{
				// The target is reset to 20 every frame before the overrides below, so a debug
				// speed lasts only while its key is held and returns to 20 on the next frame after
				// release.
				fMgr.SetTargetFps(20);
				//ﾌﾚｰﾑ制御
				fMgr.Execute();
				//無音更新
				if (jingle_ != null)
				{
					if ((jingle_.GetState() == 3) || (jingle_.GetState() == 0))
					{
						// Post-decrement compares before subtracting, so with the default wait of
						// 20 the volume is restored on the 21st frame after the sound reports
						// state 3 or 0.
						if (jingleWait_-- <= 0)
						{
							SetJingle(null);
						}
					}
				}
				//ﾌﾚｰﾑ制御
				if (Config.FPS_UNLIMITED)
				{
					fMgr.SetTargetFps(120);
				}
				//早送り
				if ((Config.DEBUG_FAST) && ((can.CheckKeyState(16))))
				{
					fMgr.SetTargetFps(400);
				}
				//遅送り
				if ((Config.DEBUG_SLOW) && ((can.CheckKeyState(1024))))
				{
					fMgr.SetTargetFps(2);
				}
				//ﾌﾚｰﾑ制御
                                QualitySettings.vSyncCount = 0; 
				// Unity ignores targetFrameRate while vSyncCount is non-zero, which is why vSync
				// is cleared first.
				Application.targetFrameRate = fMgr.GetTargetFps();
			}
			catch (NotPermitException e)
			{
				//権限不足
				Dialog dialog = new Dialog(0, "確認");
				dialog.SetText(Language.LT("起動できません。") + "<br>" + e.DisplayMessage);
				dialog.Show();
				// All forms are removed, and the application terminates only if the form count
				// really reaches zero.
				fMgr.RemoveAllForms();
				if (fMgr.GetFormsNum() == 0)
				{
					base.Terminate();
				}
			}
			catch (Exception e)
			{
				if (Config.PRINT)
				{
					Log.Info(e);
				}
				//ｴﾗｰ発生
				bool sp = false;
				// Without a loaded save_, the error is only shown and not persisted.
				if (appData.save_ == null)
				{
					Dialog dialog = new Dialog(0, "ｴﾗｰ");
					dialog.SetText("エラーが発生しました。" + (Config.DEBUG ? "\n" + e : ""));
					dialog.Show();
					// If keypad bit 2048 is held when the error is caught, control goes to SpForm
					// instead of simply clearing the forms.
					if ((can.GetKeypadState() & 2048) != 0)
					{
						sp = true;
					}
				}
				else
				{
					//ｴﾗｰ保存
					string strs = "";
					for (int i = 0;i < fMgr.GetFormsNum(); i++)
					{
						strs += fMgr.GetForm(i) + "\n";
					}
					// The exception and the list of open forms are appended to strs[10]; the lines
					// below keep only the last 1024 characters, so a 1300-character log drops its
					// first 276.
					appData.sysSave_.strs[10] += e.ToString() + ":" + strs;
					if (appData.sysSave_.strs[10].Length() > 1024)
					{
						appData.sysSave_.strs[10] = appData.sysSave_.strs[10].SubstringJ(appData.sysSave_.strs[10].Length() - 1024);
					}
					try
					{
						// A failed save is ignored so the error dialog still appears.
						appData.SaveSystem();
					}
					catch (Exception)
					{
					}
					Dialog dialog = new Dialog(0, "ｴﾗｰ");
					dialog.SetText("エラーが発生しました。" + (Config.DEBUG ? "\n" + e : ""));
					dialog.Show();
					if ((can.GetKeypadState() & 2048) != 0)
					{
						sp = true;
					}
				}
				if (sp)
				{
					fMgr.RemoveAllForms();
					fMgr.Push(new SpForm(e));
				}
				else
				{
					fMgr.RemoveAllForms();
				}
				// After SpForm is pushed the count is 1, so the application stays alive; otherwise
				// it terminates.
				if (fMgr.GetFormsNum() == 0)
				{
					base.Terminate();
				}
			}

		}
		
		/// <summary>
		/// 描画時処理メソッド。
		/// </summary>
		protected override void OnDraw()
		{
			try
			{
				FormManager fMgr = FormManager.GetInstance();
				fMgr.OnDraw();
			}
			catch (Exception e)
			{
				// Drawing errors are always logged, unlike OnUpdate, which logs only when PRINT is
				// set.
				Log.Info(e);
			}
		}
		
		/// <summary>
		/// ﾎﾟｰｽﾞ後の処理
		/// </summary>
		protected override void OnResume()
		{

		}
		
		/// <summary>
		/// 中断時処理メソッド。
		/// </summary>
		protected override void OnSuspend()
		{
			AnalyticsTracker.DispatchPageView();
		}
		
		/// <summary>
		/// 終了処理メソッド。
		/// </summary>
		protected override void OnDestroy()
		{
			system.KairoService.GetInstance().Finish();
            AppPlugin.Finish();
		}

		/// <summary>
		/// 音量変更
		/// </summary>
		public static void SetJingle(SoundBase sound, int wait = 20)
		{
			AppData appData = AppData.GetInstance();
			SoundPlayer sp = SoundPlayer.GetInstance();
			jingle_ = sound;
			jingleWait_ = wait;
			if (jingle_ == null)
			{
				// Volume is the stored setting times 51, for example 5 gives 255 and 0 gives
				// silence.
				sp.SetVolume(0, appData.sysSave_.ints[2] * 51);
			}
			else
			{
				sp.SetVolume(0, 0);
			}
		}

		/// <summary>
		/// メモ音を取得する
		/// </summary>
		public static SoundBase GetJingle()
		{
			return jingle_;
		}
		
		/// <summary>
		/// フォームﾏﾈｰｼﾞｬの取得メソッド。
		/// </summary>
		/// <returns>FormManagerBaseクラス。</returns>
		public override FormManagerBase GetFormManager()
		{
			return FormManager.GetInstance();
		}
	}
}
