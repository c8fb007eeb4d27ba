// Stand-in for the kairo framework's surface manager (outside code): keeps the surfaces in order, draws
// them and hands each touch to the surface under it.
using kairo.unity.ui;
using kairo.unity.util;

namespace kairo.unity.surface
{
	public class SurfaceManagerBase
	{
		protected FastVector<SurfaceBase> surfaceList_ = new FastVector<SurfaceBase>();

		public SurfaceManagerBase()
		{
		}

		public virtual void AdjustSurfaceLayout()
		{
		}

		public virtual void Draw(Graphics g)
		{
			for (int i = 0; i < surfaceList_.Size(); i++)
			{
				surfaceList_.ElementAt(i).Draw(g);
			}
		}

		public virtual void DrawComponents(Graphics g)
		{
			for (int i = 0; i < surfaceList_.Size(); i++)
			{
				surfaceList_.ElementAt(i).DrawComponents(g);
			}
		}

		/// <summary>Lays the surfaces out again after the screen turned.</summary>
		public void CheckScreenRotation(bool force)
		{
			AdjustSurfaceLayout();
		}

		/// <summary>Hands a touch to the topmost surface under it that takes it.</summary>
		public void DispatchTouch(int type, int x, int y)
		{
			for (int i = surfaceList_.Size() - 1; i >= 0; i--)
			{
				SurfaceBase s = surfaceList_.ElementAt(i);
				if (s.Contains(x, y) && s.OnTouch(type, x - s.GetX(), y - s.GetY()))
				{
					return;
				}
			}
		}
	}
}
