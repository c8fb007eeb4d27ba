/*
 * Service singleton that ties the billing, friend and lineup modules into the base service
 * lifecycle. The constructor fetches each module, and OnInit initializes them. OnStart either
 * forces an upgrade or synchronizes billing and friends, blocking on dialogs until they close.
 * Update starts automatic consumption of pending purchases on a background thread when the front
 * form changes. The load and write hooks serialize the modules in a fixed order, which must match
 * between reading and writing.
 */
using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.system;
using kairo.unity.util;
using system.billing.ui;
using kairo.unity.ui;

namespace system {

	
	public class KairoService : KairoBase
	{
		/// <summary>
		/// Flag constants, each one a separate bit from 16 to 20.
		/// </summary>
		public const int FLAG_BILLING_LIST_ERR = 0x00010000;
		public const int FLAG_BILLING_IN = 0x00020000;
		public const int FLAG_BILLING_OUT = 0x00040000;
		public const int FLAG_BILLING_NOTES = 0x00080000;
		public const int FLAG_BILLING_CONFIRM = 0x00100000;
		
		private static main.AppData apdat_;
		private static system.billing.MyBilling billing_;
		private static system.friend.MyFriend friend_;
		private static system.lineup.MyLineup lineup_;
		
		private java.lang.JThread provideThread_;
		
		private bool autoProvision_ = true;
		
		private int lastFormId_ = - 1;
		
		private KairoService()
		: base()
		{
			apdat_ = main.AppData.GetInstance();
			billing_ = system.billing.MyBilling.GetInstance();
			friend_ = system.friend.MyFriend.GetInstance();
			lineup_ = system.lineup.MyLineup.GetInstance();
		}

		public static KairoService GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new system.KairoService();
			}
			return (KairoService) instance_;
		}

		protected override void  OnInit()
		{
			billing_.Init();
			friend_.Init();
			lineup_.Init();
		}

		public override void  OnStart()
		{
			global::form.FormManager formManager = global::form.FormManager.GetInstance();
			
			// When the app is older than the latest version, a dialog is polled every 10 ms until
			// it closes, then the store page opens, all forms are removed and the rest of startup
			// is skipped.
			if (this.appliVersion_ < this.GetLatestVersion())
			{
				// サブフォーム
				global::form.SubForm form = global::form.SubForm.MakeDialog(system.KairoText.LT("ｱﾌﾟﾘのﾊﾞｰｼﾞｮﾝｱｯﾌﾟを行います"));
				
				formManager.Push(form);
				
				while (form.CheckUsable())
				{
					try
					{
						java.lang.JThread.Sleep(10);
					}
					catch (System.Exception )
					{
					}
				}
				
				string  packageName = IApplication.GetCurrentApp().GetPackageName();
				
				Canvas.OpenBrowser("market://details?id=" + packageName);
				
				formManager.RemoveAllForms();
				
				return ;
			}
			
			// Up to three attempts, with a 1 s pause after each failure; after three failures
			// startup continues without the update.
			for (int i = 0; i < 3; ++i)
			{
				try
				{
					billing_.UpdateBillingItems(false);
					billing_.UpdateApplyTask(false);
					
					break;
				}
				catch (System.Exception )
				{
					java.lang.JThread.Sleep(1000);
				}
			}
			
			// フレンド未設定の場合
			if (CheckUserId() && !friend_.CheckRegistFriend())
			{
				system.form.FriendForm fform = new system.form.FriendForm(0);
				
				formManager.Push(fform);
				
				while (fform.CheckUsable())
				{
					try
					{
						java.lang.JThread.Sleep(10);
					}
					catch (System.Exception )
					{
					}
				}
				
				// ランダムでフレンド登録
				friend_.UpdateRandomFriend();
			}
			
			// フレンド関連
			
			if (friend_.CheckRegistFriend())
			{
				try
				{
					friend_.CgiRegistFriend(kairo.unity.util.SecureString.ToString(friend_.friSave_.strs[0]), friend_.friSave_.ints[1].Get());
					
					friend_.RefreshFriendList();
				}
				catch (System.Exception e)
				{
					if (Config.PRINT)
					Log.Info(e);
				}
				
				// フレンドが足りなかった場合は、ランダムで再設定
				if (friend_.friendList_.Size() < friend_.FRIEND_MAX)
				{
					friend_.UpdateRandomFriend();
				}
			}
		}

		protected override void  Connected(string cgi, byte[] send, bool split)
		{
			base.Connected(cgi, send, split);
			
			// Once logged in, purchases not yet registered are sent after the base connection; any
			// failure is ignored.
			if (login_)
			{
				try
				{
					// スキャンしていないアイテムがあるか調べ、あった場合、登録
					BillingManager billingManager = BillingManager.GetInstance();
					
					billingManager.ConnectRegistMarketPurchase();
				}
				catch (System.Exception )
				{
					// 通信失敗
				}
			}
		}

		public override void  Update()
		{
			base.Update();
			
			if (!start_)
			{
				return ;
			}
			
			// 自動課金消費処理
			
			global::form.FormManager formManager = global::form.FormManager.GetInstance();
			
			FormBase form = formManager.GetForm(0);
			
			// Runs only when the front form changes to a nonzero id, auto provision is on and no
			// thread is running; lastFormId_ is updated on every call, so each change triggers at
			// most once.
			if (autoProvision_ && provideThread_ == null && form.GetId() != lastFormId_ && form.GetId() != 0)
			{
				if (billing_.CheckNextConsume())
				{
					provideThread_ = new java.lang.JThread(new System.Threading.ThreadStart(() => {
					
						try
						{
							BillingManager billingManager = BillingManager.GetInstance();
							
							billingManager.RegistApplyTask(true);
							
							billingManager.UpdateApplyTask(true);
							
							if (billingManager.CheckNextConsume())
							{
								// When items are still pending after the update, auto provision
								// turns off to stop retrying; an error turns it off too.
								autoProvision_ = false;
							}
						}
						catch (System.Exception e)
						{
							if (Config.PRINT)
							Log.Info(e);
							autoProvision_ = false;
						}
						finally
						{
							// Signals the connect form to close and clears the thread field, so a
							// later form change can start a new run.
							system.form.ConnectForm.close_ = true;
							provideThread_ = null;
						}
					}));
					
					provideThread_.Start();
					
					// Thread処理の開始タイミングの問題を回避
					try
					{
						// After a 20 ms wait, the connect form is pushed only if the thread is
						// still running, so fast runs show no form.
						java.lang.JThread.Sleep(20);
					}
					catch (System.Exception )
					{
					}
					
					// Thread処理が終了していたらフォームはスキップ
					if (provideThread_ != null)
					{
						formManager.Push(new system.form.ConnectForm());
					}
				}
				else
				{
					billing_.UpdateApplyTask(true);
				}
			}
			
			lastFormId_ = form.GetId();
		}

		public override void  Finish()
		{
			if (billing_ != null)
			{
				billing_.Finish();
			}
			
			base.Finish();
		}

		/// <summary>
		/// Modules are read in the order billing, friend, lineup, which must match OnWrite.
		/// </summary>
		protected override void  OnLoad(java.io.InputStream stream)
		{
			// 課金アイテム
			billing_.Load(kairo.unity.util.StreamUtil.Read(stream, true));
			// フレンド
			friend_.Load(kairo.unity.util.StreamUtil.Read(stream, true));
			// ラインナップ
			lineup_.Load(kairo.unity.util.StreamUtil.Read(stream, true));
		}

		protected override void  OnWrite(java.io.OutputStream os)
		{
			// 課金アイテム
			kairo.unity.util.StreamUtil.Write(os, billing_.Write(), true);
			// フレンド
			kairo.unity.util.StreamUtil.Write(os, friend_.Write(), true);
			// ラインナップ
			kairo.unity.util.StreamUtil.Write(os, lineup_.Write(), true);
		}

		protected override void  OnNewGame(bool take)
		{
			billing_.NewGame(take);
			// フレンド
			friend_.NewGame(take);
		}

		/// <summary>
		/// Per-game data covers only billing and friend, in the same order as OnWriteGame.
		/// </summary>
		protected override void  OnLoadGame(java.io.InputStream stream)
		{
			// 課金アイテム
			billing_.LoadGame(kairo.unity.util.StreamUtil.Read(stream, true));
			// フレンド
			friend_.LoadGame(kairo.unity.util.StreamUtil.Read(stream, true));
		}

		protected override void  OnWriteGame(java.io.OutputStream os)
		{
			// 課金アイテム
			kairo.unity.util.StreamUtil.Write(os, billing_.WriteGame(), true);
			// フレンド
			kairo.unity.util.StreamUtil.Write(os, friend_.WriteGame(), true);
		}

		public override void  Save()
		{
			apdat_.SaveSystem();
		}

		public override void  SaveAll()
		{
			// When a game save exists, both game slots (true and false) are written before the
			// system data.
			if (apdat_.save_ != null)
			{
				apdat_.SaveGame(true);
				apdat_.SaveGame(false);
			}
			apdat_.SaveSystem();
		}
	}

}
