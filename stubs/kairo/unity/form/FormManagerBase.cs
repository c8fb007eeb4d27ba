// Stand-in for the kairo framework's form stack (outside code): runs the top form each frame, draws
// the forms from the last main window up, and ends the application when no form is left.
using System.Collections.Generic;
using kairo.unity.ui;

namespace kairo.unity.form
{
	public class FormManagerBase
	{
		private readonly List<FormBase> forms_ = new List<FormBase>();
		private FormBase overlay_;

		public FormManagerBase()
		{
		}

		public virtual void Resume()
		{
			FormBase top = GetTopForm();
			if (top != null)
			{
				top.Resume();
			}
		}

		protected virtual void PreUpdate()
		{
		}

		protected virtual void Updated()
		{
		}

		protected virtual void PreDraw()
		{
		}

		protected virtual void Drawn()
		{
		}

		/// <summary>Asked when the last form has gone; true lets the application end.</summary>
		protected virtual bool DoTerminationDialog()
		{
			return true;
		}

		public FormBase GetTopForm()
		{
			return forms_.Count == 0 ? null : forms_[forms_.Count - 1];
		}

		public FormBase GetForm(int index)
		{
			return forms_[index];
		}

		public int GetFormsNum()
		{
			return forms_.Count;
		}

		public int GetFormIndex(FormBase form)
		{
			return forms_.IndexOf(form);
		}

		/// <summary>One update frame of the top form.</summary>
		public void Execute()
		{
			if (forms_.Count == 0)
			{
				if (DoTerminationDialog())
				{
					IApplication.GetCurrentApp().Terminate();
				}
				return;
			}
			PreUpdate();
			GetTopForm().Update();
			Updated();
		}

		public void OnDraw()
		{
			Canvas canvas = Canvas.GetInstance();
			PreDraw();
			Graphics g = canvas.BeginDraw();
			kairo.unity.surface.SurfaceManagerBase sm = canvas.GetSurfaceManager();
			if (sm != null)
			{
				sm.Draw(g);
				sm.DrawComponents(g);
			}
			else
			{
				DrawForms(g);
			}
			canvas.EndDraw();
			Drawn();
		}

		/// <summary>Redraws every form at once.</summary>
		public void DrawAllForms()
		{
			OnDraw();
		}

		/// <summary>Draws the forms from the topmost main window up to the top.</summary>
		public void DrawForms(Graphics g)
		{
			int start = 0;
			for (int i = forms_.Count - 1; i >= 0; i--)
			{
				if (forms_[i].CheckMainWindow())
				{
					start = i;
					break;
				}
			}
			for (int i = start; i < forms_.Count; i++)
			{
				forms_[i].Draw(g);
			}
			if (overlay_ != null)
			{
				overlay_.Draw(g);
			}
		}

		/// <summary>A form drawn over all the others every frame and never updated (a debug display).</summary>
		public void SetOverlayForm(FormBase form)
		{
			overlay_ = form;
			form.Init();
		}

		/// <summary>Replaces the top form (or starts the stack) with form.</summary>
		public void ChangeCurrentForm(FormBase form)
		{
			if (forms_.Count > 0)
			{
				FormBase top = GetTopForm();
				forms_.RemoveAt(forms_.Count - 1);
				top.usable_ = false;
				top.Finish();
			}
			Push(form);
		}

		public bool Push(FormBase form)
		{
			forms_.Add(form);
			form.usable_ = true;
			form.Init();
			return true;
		}

		public bool Pop()
		{
			FormBase top = GetTopForm();
			return top != null && Remove(top);
		}

		internal bool Remove(FormBase form)
		{
			if (!forms_.Remove(form))
			{
				return false;
			}
			form.usable_ = false;
			form.Finish();
			FormBase top = GetTopForm();
			if (top != null)
			{
				top.Resume();
			}
			return true;
		}

		public bool RemoveAllForms()
		{
			while (forms_.Count > 0)
			{
				FormBase top = GetTopForm();
				forms_.RemoveAt(forms_.Count - 1);
				top.usable_ = false;
				top.Finish();
			}
			return true;
		}
	}
}
