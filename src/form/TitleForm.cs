namespace form
{
	using kairo.unity.ui;

	/// <summary>
	/// Title screen, made current when boot ends: shows the title art over the whole view.
	/// </summary>
	public class TitleForm : MyFormBase
	{
		public TitleForm()
			: base(2)
		{
		}

		public override bool Init()
		{
			base.Init();
			return true;
		}

		public override bool Update()
		{
			base.Update();
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			Image art = this.apdat_.resCom_.img[0];
			g.DrawScaledImage(art, 0, 0, this.view_.GetGameWidth(), this.view_.GetGameHeight(), 0, 0, art.GetWidth(), art.GetHeight());
		}
	}
}
