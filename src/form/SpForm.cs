namespace form
{
	using System;
	using kairo.unity.ui;

	/// <summary>
	/// Diagnostic screen opened after a fatal error (keypad bit 2048): shows the exception text.
	/// </summary>
	public class SpForm : MyFormBase
	{
		private string[] lines_;

		public SpForm(Exception e)
			: base(3)
		{
			this.lines_ = e.ToString().Split('\n');
		}

		public override bool Update()
		{
			base.Update();
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			g.SetColor(0, 0, 0);
			g.FillRect(0, 0, this.view_.GetGameWidth(), this.view_.GetGameHeight());
			g.SetColor(255, 255, 255);
			for (int i = 0; i < this.lines_.Length; i++)
			{
				g.DrawString(this.lines_[i].TrimEnd(), 2, 2 + i * 12);
			}
		}
	}
}
