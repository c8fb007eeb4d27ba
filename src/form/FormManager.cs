/*
 * Paces a frame loop by hooking the base class's update and draw phases. PreUpdate and PreDraw
 * stamp start times, and Updated and Drawn write the elapsed times into PrintForm. Updated also
 * sleeps until the target frame interval has passed since the previous frame. It then counts
 * frames to measure FPS once per second, advances the vibration state set by StartVibrator, and
 * forces a garbage collection every 1200 updates. GetInstance lazily creates one shared instance.
 */
using System;

using java.lang;
using java.util;

using kairo.common.cfg;
using kairo.unity.ui;
using kairo.unity.form;

namespace form
{
	/// <summary>
	/// フォーム管理クラス.
	/// </summary>
	public class FormManager : FormManagerBase{
		long oldTime_;
		long subTime_;
		long fpsTime_;
		bool fpsUnlimited_;
		/// <summary>
		/// Holds the target plus one, so 1000 / tagFps_ never divides by zero when the target is 0.
		/// For example, a target of 20 is stored as 21, giving a wait of 1000 / 21 = 47 ms.
		/// </summary>
		int tagFps_;
		int frameCount_;
		int vibeTime_;
		int vibeFlag_;
		int fps_;
		int lastTopFormId_;
		int lastTopFormType_;
		int lastTopFormChara_;
		public int loopCounter_;

		internal long beginUpdateTime_;
		internal long beginDrawTime_;
		//フレーム時間
		public long frameMillSecond_;
		public int gcCount_;

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		internal FormManager(){
			oldTime_ = JSystem.CurrentTimeMillis();
			SetTargetFps(23);
			fps_ = 1;
			lastTopFormId_ = -1;
			lastTopFormType_ = -1;
		}
	#endregion

		private static FormManager instance_ = null;
		/// <summary>
		/// インスタンスを取得
		/// </summary>
		/// <returns> インスタンス</returns>
		public static FormManager GetInstance(){
			if(instance_ == null){
				instance_ = new FormManager();
			}

			return instance_;
		}

		public override void Resume ()
		{
			base.Resume ();
		}

		protected override void PreUpdate(){
			base.PreUpdate();
			lastTopFormId_ = GetTopForm().GetId();
			beginUpdateTime_ = JSystem.CurrentTimeMillis();
		}

		protected override void Updated(){
			var appData = main.AppData.GetInstance();
			var tagFps = tagFps_;
			if(Config.DEBUG_SLOW &&  Canvas.GetInstance().CheckKeyState(1024)){
				tagFps = 2;
			}
			form.PrintForm.updateMSec_ = JSystem.CurrentTimeMillis() - beginUpdateTime_;

			var topForm = GetTopForm();
			// The target is reset every update to 20, or to 120 while key state 16 or 32 is held
			// under DEBUG_FAST. This overrides the constructor's 23 and any outside SetTargetFps
			// call. The wait below uses the copy taken before this change, so a new target takes
			// effect one frame later.
			int targetFps = 20;
			if(Config.DEBUG_FAST  ){
				Canvas cs = Canvas.GetInstance();
				if(cs.CheckKeyState(16) || cs.CheckKeyState(32)){
					targetFps = 120;
				}
			}
			if(targetFps != GetTargetFps()){
				SetTargetFps(targetFps);
			}
			long subTime = JSystem.CurrentTimeMillis() - oldTime_;
			long waitTime = 1000 / tagFps;
			while(subTime < waitTime && !fpsUnlimited_){
				try{
					JThread.Sleep(waitTime - subTime);//ここで止めている？
				}catch(Exception){

				}
				subTime = JSystem.CurrentTimeMillis() - oldTime_;
				// If the clock goes backwards, the reference time is reset and subTime is set to
				// waitTime, which ends the loop.
				if(subTime < 0){
					oldTime_ = JSystem.CurrentTimeMillis();
					subTime = waitTime;
				}
			}
			frameMillSecond_ = JSystem.CurrentTimeMillis() - oldTime_;
			oldTime_ = JSystem.CurrentTimeMillis();


						if(subTime == 0L) {
							subTime = 1L;
						}
						subTime_ = subTime;
			frameCount_++;
			if(JSystem.CurrentTimeMillis()  - fpsTime_ >= 1000){
				fps_ = frameCount_;
				if(fps_ <= 0){
					fps_ = 1;
				}
				frameCount_ = 0;
				fpsTime_ = JSystem.CurrentTimeMillis();
			}

			// State 1 turns the vibrator on and moves to state 2. State 2 subtracts each frame's
			// elapsed time until the remaining time reaches zero. For example, StartVibrator(100)
			// with 47 ms frames gives 53, then 6, then -41, so the vibrator stops on the third
			// update after it turns on.
			switch(vibeFlag_ ){
				case 1:
					Canvas.Vibrator(true);
					vibeFlag_ = 2;
					break;
				case 2:
					vibeTime_ -= (int)subTime;
					if(vibeTime_ <= 0 ){
						Canvas.Vibrator(false);
						vibeFlag_ = 0;
						vibeTime_ = 0;
					}
					break;
			}

			// When the counter reaches int.MaxValue - 1, the next step wraps it to 0, so it never
			// overflows.
			loopCounter_ = (loopCounter_ + 1) %int.MaxValue;

			if(++gcCount_ >= 1200){
				gcCount_ = 0;
				JSystem.Gc();
			}

			base.Updated();
		}

		protected override void PreDraw(){
			base.PreDraw();
			beginDrawTime_ = JSystem.CurrentTimeMillis();
		}

		protected override void Drawn(){
			base.Drawn();
			PrintForm.drawMSec_ = JSystem.CurrentTimeMillis() - beginDrawTime_;
		}
		/// <summary>
		/// FPS取得
		/// </summary>
		/// <returns> FPSの値を取得</returns>
		public int GetFps(){
			return fps_;
		}

		/// <summary>
		/// バイブを鳴らす
		/// </summary>
		/// <param name="ms"> ブレさせる時間</param>
		public void StartVibrator(int ms){
			vibeFlag_ = 1;
			vibeTime_ = ms;
		}

		/// <summary>
		/// バイブを止める
		/// </summary>
		public void StopVibrator(){
			Canvas.Vibrator(false);
			vibeFlag_ = 0;
		}

		/// <summary>
		/// ターゲットFPSを指定
		/// </summary>
		/// <param name="fps"> FPS値を設定する</param>
		public void SetTargetFps(int fps){
			//フレーム計算がゼロ割にならないよう、指定されたFPSに1だけ足してフレーム計算を行う.
			//実際のFPSを取得する際は1引く.
			tagFps_ = fps + 1;
		}

		/// <summary>
		/// ターゲットFPSを取得
		/// </summary>
		/// <returns> FPS値を取得する</returns>
		public int GetTargetFps(){
			return tagFps_ -1;
		}

		protected override bool DoTerminationDialog()
		{
			UnityEngine.Debug.LogWarning("DoTerminationDialog");
			// When the flag is set, the SDK quit is called and false is returned, skipping the
			// base dialog.
			if(GameDefines.B_NeedCallSDKQuit)
			{
				TalkingDataGA.DoSDKCallQuit();
				return false;
			}
			return base.DoTerminationDialog();
		}
	}
}
