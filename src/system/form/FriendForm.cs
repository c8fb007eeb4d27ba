using kairo.unity.form;
using kairo.unity.ui;

namespace system.form
{
	/// <summary>
	/// Friend sign-up form (mode 0): confirm opens the text entry for the friend id, which signs the
	/// player up; back leaves it for a later start.
	/// </summary>
	public class FriendForm : FormBase
	{
		private int mode_;

		// 0 asking, 1 signed up
		private int state_;

		// The lines shown in the window.
		private string[] text_;

		public FriendForm(int mode)
			: base(7)
		{
			this.mode_ = mode;
			// Set here, as the form may be drawn before its Init (it is pushed from the service thread).
			text_ = new string[] { KairoText.LT("ﾌﾚﾝﾄﾞIDを登録すると"), KairoText.LT("他のﾌﾟﾚｲﾔｰと"), KairoText.LT("ﾌﾚﾝﾄﾞになれます"), "", KairoText.LT("決定:IDを入力 戻る:あとで") };
		}

		public override string ToString()
		{
			return "FriendForm:" + mode_;
		}

		public override bool Init()
		{
			SetSoftLabel(main.AppData.softLabels_[1], main.AppData.softLabels_[3], null, null);
			Canvas.GetInstance().DecideKeyState();
			return true;
		}

		public override bool Update()
		{
			Canvas canvas = Canvas.GetInstance();
			bool ok = canvas.CheckKeyPulse(1048576) || canvas.CheckKeyPulse(Canvas.KEY_SOFT1);
			bool back = canvas.CheckKeyPulse(4194304) || canvas.CheckKeyPulse(Canvas.KEY_SOFT2);
			if (state_ == 0)
			{
				if (ok)
				{
					string id = new panel.MainPanel(KairoText.LT("ﾌﾚﾝﾄﾞID"), "", 14).Show(canvas).Trim();
					if (id.Length > 0)
					{
						system.friend.MyFriend.GetInstance().SignUp(id);
						state_ = 1;
						text_ = new string[] { KairoText.LT("ﾌﾚﾝﾄﾞID"), id, KairoText.LT("で登録しました"), "", KairoText.LT("決定:閉じる") };
						SetSoftLabel(main.AppData.softLabels_[6], "", null, null);
					}
				}
				else if (back)
				{
					Pop();
				}
			}
			else if (ok || back)
			{
				Pop();
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			main.AppData.GetInstance().DrawWindow(g, 200, 120, 0, KairoText.LT("ﾌﾚﾝﾄﾞ登録"));
			g.SetColor(0, 0, 60);
			for (int i = 0; i < text_.Length; i++)
			{
				if (text_[i].Length > 0)
				{
					g.DrawString(text_[i], 120, 82 + 18 * i, Graphics.HCENTER);
				}
			}
		}

		/// <summary>An overlay: the form below stays drawn.</summary>
		public override bool CheckMainWindow()
		{
			return false;
		}
	}
}
