// Stand-in for the kairo framework's form base (outside code): a screen on the form stack with its
// lifecycle hooks and soft-key labels.
using kairo.unity.ui;

namespace kairo.unity.form
{
	public class FormBase
	{
		private readonly int id_;
		private string[] softLabels_ = new string[4];
		internal bool usable_;

		public FormBase(int id)
		{
			id_ = id;
		}

		public int GetId()
		{
			return id_;
		}

		/// <summary>True while the form is on the form stack.</summary>
		public bool CheckUsable()
		{
			return usable_;
		}

		private static FormManagerBase Manager()
		{
			return IApplication.GetCurrentApp().GetFormManager();
		}

		public bool Push(FormBase form)
		{
			return Manager().Push(form);
		}

		/// <summary>Takes this form off the stack.</summary>
		public bool Pop()
		{
			return Manager().Remove(this);
		}

		public void SetSoftLabel(string left, string right, string a, string b)
		{
			softLabels_ = new string[] { left, right, a, b };
			if (Manager().GetTopForm() == this)
			{
				Canvas.GetInstance().SetSoftLabels(softLabels_);
			}
		}

		public string[] GetSoftLabels()
		{
			return softLabels_;
		}

		public virtual bool Init()
		{
			return true;
		}

		public virtual bool Update()
		{
			return true;
		}

		public virtual void Draw(Graphics g)
		{
		}

		public virtual bool Resume()
		{
			return true;
		}

		public virtual bool Finish()
		{
			return true;
		}

		public virtual int GetTouchValue(int type, int index)
		{
			return 0;
		}

		public virtual void SetTouchValue(int type, int value)
		{
		}

		/// <summary>False for an overlay: the forms below it are drawn too.</summary>
		public virtual bool CheckMainWindow()
		{
			return true;
		}
	}
}
