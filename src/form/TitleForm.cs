namespace form
{
	using kairo.unity.ui;
	using main;

	/// <summary>
	/// Title screen, made current when boot ends: shows the title art over the whole view. It starts
	/// at once, and again on Ok: with a game save, the save menu (続きから / 最初から / 削除する),
	/// without one, the new-school set-up.
	/// </summary>
	public class TitleForm : MyFormBase
	{
		private SubForm menu_;
		private bool start_;

		public TitleForm()
			: base(2)
		{
		}

		public override bool Init()
		{
			base.Init();
			start_ = true;
			return true;
		}

		public override bool Update()
		{
			base.Update();
			if (menu_ != null)
			{
				// The save menu has closed: 0 continue, 1 new game, 2 delete (both confirmed), -1 back.
				int result = menu_.result_;
				menu_ = null;
				if (result == 0)
				{
					GameForm.ModeMenu = 0;
					GameForm.ModeForm = 0;
					formMan_.ChangeCurrentForm(apdat_.frmGame_);
				}
				else if (result == 1)
				{
					NewGame();
				}
				else if (result == 2)
				{
					apdat_.DeleteGame();
				}
				return true;
			}
			if (start_ || canvas_.CheckKeyPulse(1048576))
			{
				start_ = false;
				if (apdat_.LoadGame())
				{
					GameForm.StatusY = 0;
					menu_ = new SubForm(SubForm.TYPE_SAVE_MENU);
					return Push(menu_);
				}
				NewGame();
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			Image art = this.apdat_.resCom_.img[0];
			g.DrawScaledImage(art, 0, 0, this.view_.GetGameWidth(), this.view_.GetGameHeight(), 0, 0, art.GetWidth(), art.GetHeight());
			surface.GameView.AddTouch(2);
		}

		/// <summary>A fresh school on the map, with the set-up (ModeForm 33) over it.</summary>
		private void NewGame()
		{
			GameForm.NewGamePara();
			apdat_.save_ = new SaveData(6, 1, 0);
			GameForm.ModeForm = 33;
			formMan_.ChangeCurrentForm(apdat_.frmGame_);
			formMan_.Push(new SubForm(SubForm.TYPE_DEFAULT));
		}
	}
}
