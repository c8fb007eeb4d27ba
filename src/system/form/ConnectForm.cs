using kairo.unity.form;
using kairo.unity.ui;

namespace system.form
{
	/// <summary>
	/// "Connecting" form shown over the game while a service thread works; closes itself once close_ is
	/// set.
	/// </summary>
	public class ConnectForm : FormBase
	{
		/// <summary>Set by the worker when done; may already be set when the form opens, so only the closing form clears it.</summary>
		public static bool close_;

		public ConnectForm()
			: base(8)
		{
		}

		public override bool Update()
		{
			if (close_)
			{
				close_ = false;
				Pop();
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			main.AppData.GetInstance().DrawWindow(g, 180, 40, 0, KairoText.LT("通信中"));
			g.SetColor(0, 0, 60);
			g.DrawString(KairoText.LT("しばらくお待ちください"), 120, 122, Graphics.HCENTER);
		}

		/// <summary>An overlay: the form below stays drawn.</summary>
		public override bool CheckMainWindow()
		{
			return false;
		}
	}
}
