/*
 * Shows a one-row debug screen for the funds value in save_.lngs[0]. Update moves the selection
 * and changes that value, Draw lists the rows from GetText with a marker on the selected one, and
 * the soft label with index 3 pops the form off the stack.
 */
namespace form
{
	using kairo.unity.form;
	using kairo.unity.ui;
	using main;

	public class DebugForm : MyFormBase
	{
		public DebugForm()
			: base(5)
		{
		}

		private const int STATE_MAIN = 0;

		public string text_ = string.Empty;

		private AppData apdat_;

		private Canvas canvas_;

		private FormManager formMan_;

		private int select_;

		private int state_;

		public int wait_;

		/// <summary>
		/// Each row is a label and a value. The value is lngs[0] with comma separators and a yen
		/// suffix, rebuilt on every Draw.
		/// </summary>
		internal string[][] GetText()
		{
			return new string[][] { new string[] { "資金", AppData.CommaSeparate(this.apdat_.save_.lngs[0]) + " 円" } };
		}

		public override bool Init()
		{
			base.Init();
			this.apdat_ = AppData.GetInstance();
			this.canvas_ = Canvas.GetInstance();
			this.formMan_ = FormManager.GetInstance();
			this.canvas_.DecideKeyState();
			base.SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[3], null, null);
			this.state_ = STATE_MAIN;
			return true;
		}

		public override bool Update()
		{
			base.Update();
			if (this.state_ == STATE_MAIN)
			{
				int rows = 0;
				// rows counts the rows as it goes; after this block it is 1, which matches the single
				// row returned by GetText.
				if (this.select_ == rows++)
				{
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						// Each repeat of these keys changes the funds by 10000 in either
						// direction, with no clamp.
						this.apdat_.save_.lngs[0] = this.apdat_.save_.lngs[0] - 10000;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.apdat_.save_.lngs[0] = this.apdat_.save_.lngs[0] + 10000;
					}
				}
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					// Adding rows before the modulo keeps select_ from going negative.
					this.select_ = (this.select_ - 1 + rows) % rows;
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					this.select_ = (this.select_ + 1 + rows) % rows;
				}
				if (this.apdat_.IsPushSoftLabel(3))
				{
					return this.formMan_.Pop();
				}
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			string[][] array = this.GetText();
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0f, 0f, 240f, 240f);
			if (this.state_ == STATE_MAIN)
			{
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for (int i = 0; i < array.Length; i++)
				{
					g.DrawString(array[i][0], 20f, (float)(10 + i * 14));
					g.DrawString(array[i][1], 120f, (float)(10 + i * 14));
					if (this.select_ == i)
					{
						g.DrawString("○", 5f, (float)(10 + i * 14));
					}
				}
				// ShowText sets wait_ to 20, so its text shows for 20 Draw calls. wait_ is
				// decremented on every Draw, even when nothing is shown.
				if (this.wait_-- > 0)
				{
					g.SetColor(Graphics.GetColorOfRGB(0, 255, 255));
					g.DrawString(this.text_, 2f, 226f);
				}
			}
		}

		public override bool Resume()
		{
			return base.Resume();
		}

		public override bool Finish()
		{
			return base.Finish();
		}

		public override bool CheckMainWindow()
		{
			return false;
		}

		private void ShowText(string str)
		{
			this.text_ = str;
			this.wait_ = 20;
		}
	}
}
