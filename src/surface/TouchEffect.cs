/*
 * A short-lived visual effect tied to one surface, which the manager reuses by calling Init again.
 * Init records the surface, the kind, a position in surface units, the start time, an optional
 * argument and the touched component's key, and zeroes the motion. Frame moves the effect using
 * velocity and acceleration over wall-clock time and reports expiry after 8 ticks of 50 ms. Draw
 * fades and grows the picture according to the kind, reading its argument as an object array for
 * buttons and an int array for people and map chips.
 */
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.surface;

namespace surface {
	
	public class TouchEffect
	{
		public const int ID_BUTTON = 0;
		public const int ID_BUILDTAB = 1;
		public const int ID_HUMAN = 2;
		public const int ID_MAPCHIP = 3;
		
		public SurfaceBase surface_;
		
		public float x_;
		public float y_;
		
		public float vx_;
		public float vy_;
		
		public float ax_;
		public float ay_;
		
		public long  time_;
		
		/// <summary>
		/// Stays 0 when there is no component; the manager matches removals by key against it.
		/// </summary>
		public long key_;
		
		public int id_;
		public object arg_;
		
		/// <summary>
		/// Time of the previous Frame call, used to derive each step's elapsed seconds.
		/// </summary>
		internal long  lastFrameTime_;
		
		public TouchEffect()  {
		}

		public void  Init(SurfaceBase surface, int id, float x, float y, TouchComponent component)
		{
			Init(surface, id, x, y, component, null);
		}
		
		public void  Init(SurfaceBase surface, int id, float x, float y, TouchComponent component, object arg)
		{
			surface_ = surface;
			
			id_ = id;
			
			x_ = x;
			y_ = y;
			
			time_ = lastFrameTime_ = java.lang.JSystem.CurrentTimeMillis();
			
			arg_ = arg;
			
			// コンポーネントのキー
			key_ = 0;
			
			if (component != null)
			{
				key_ = component.GetKey();
			}
			
			vx_ = vy_ = 0;
			ax_ = ay_ = 0;
		}
		
		public bool  Frame()
		{
			int LIFE = 8;
			
			// Age in 50 ms ticks; with LIFE 8, the effect expires once 400 ms have passed.
			int time = (int) (java.lang.JSystem.CurrentTimeMillis() - time_) / 50;
			
			if (time >= LIFE)
			{
				return true;
			}
			
			double oldX = vx_;
			double oldY = vy_;
			
			// 慣性移動で位置を移動
			
			double frameTime = (java.lang.JSystem.CurrentTimeMillis() - lastFrameTime_) / 1000.0;
			
			x_ += (float) (vx_ * frameTime);
			y_ += (float) (vy_ * frameTime);
			
			vx_ += (float) (ax_ * frameTime);
			vy_ += (float) (ay_ * frameTime);
			
			// A velocity that changes sign within one step is set to zero, so deceleration stops
			// the motion instead of reversing it. For example, vx 10, ax -100 and a step of 0.2 s
			// give -10, which becomes 0.
			if ((oldX >= 0 && vx_ < 0) || (vx_ >= 0 && oldX < 0))
			{
				vx_ = 0;
			}
			
			if ((oldY >= 0 && vy_ < 0) || (vy_ >= 0 && oldY < 0))
			{
				vy_ = 0;
			}
			
			lastFrameTime_ = java.lang.JSystem.CurrentTimeMillis();
			
			return false;
		}

		public void  Draw(Graphics g)
		{
			float scale = surface_.GetScaleRatio() / 100.0f;
			
			int time = (int) (java.lang.JSystem.CurrentTimeMillis() - time_) / 50;
			
			if (id_ == ID_BUTTON)
			{
				// For buttons, arg_ must be an object array holding an image and a float array:
				// width and height, then four source values that are rounded.
				object[] args = (object[]) arg_;
				
				Image img = (Image) args[0];
				float[] rect = (float[]) args[1];
				
				// Alpha drops by 18 per tick, so tick 4 gives 88 and tick 7 gives 34. The image
				// grows 2.5 units per tick, shifted back by half so that it widens evenly on both
				// sides.
				int alpha = 160 - 18 * time;
				
				if (alpha <= 0)
				{
					return ;
				}
				
				g.SetRenderMode(1, alpha, 255 - alpha);
				
				float ow = 2.5f * time * scale;
				float oh = 2.5f * time * scale;
				
				float x = surface_.GetX() + x_ * scale - ow / 2;
				float y = surface_.GetY() + y_ * scale - oh / 2;
				
				float w = rect[0] * scale;
				float h = rect[1] * scale;
				
				g.DrawScaledImage(img, x, y, w + ow, h + oh, (int) (rect[2] + 0.5f), (int) (rect[3] + 0.5f), (int) (rect[4] + 0.5f), (int) (rect[5] + 0.5f));
				
				// Render mode is restored to the default after the blended draw.
				g.SetRenderMode(0, 255, 0);
			}
			else if (id_ == ID_BUILDTAB)
			{
				// 180/9 is the integer 20, so alpha is 180 minus 20 per tick.
				int alpha = 180 - (180 / 9) * time;
				
				if (alpha <= 0)
				{
					return ;
				}
				
				// Matrix and filter are saved and restored in finally, so a failed draw does not
				// leave the graphics transformed.
				Matrix backup = g.GetMatrix(null);
				
				bool  backupFilter = g.IsLinearFilter();
				
				try
				{
					int dx = (int) x_;
					int dy = (int) y_;
					
					float scale1 = 1 + time * 0.1f;
					float scale2 = 1;
					
					Matrix matrix = new Matrix();
					
					//建物書き込み予約実行
					matrix.PostScale(scale, scale, 0, 0);
					
					matrix.PostTranslate(this.surface_.GetX(), this.surface_.GetY());
					matrix.PostScale(scale1, scale1, this.surface_.GetX() + (int) ((dx + 22) * scale), this.surface_.GetY() + (int) ((dy + 10) * scale));
					
					matrix.PostScale(scale2, scale2, this.surface_.GetX(), this.surface_.GetY());
					matrix.PostTranslate(0 * (1 - scale2) * scale, 0 * (1 - scale2) * scale);
					
					g.SetMatrix(matrix);
					
					g.SetRenderMode(1, alpha, 255 - alpha);
					
					g.LinearFilter(true);
					
					g.DrawImage(form.GameForm.imgMain, dx, dy, 0, 30, 41, 20);
					g.DrawImage(form.GameForm.imgMain, dx + 41, dy, 68, 30, 5, 20);
					
					g.SetRenderMode(0, 255, 0);
				}
				finally
				{
					g.LinearFilter(backupFilter);
					g.SetMatrix(backup);
				}
			}
			else if (id_ == ID_HUMAN)
			{
				// arg_ is an int array whose index 2 selects the person to draw.
				int[] values = (int[]) arg_;
				
				int human = values[2];
				
				int alpha = 170 - 20 * time;
				
				if (alpha <= 0)
				{
					return ;
				}
				
				Matrix backup = g.GetMatrix(null);
				
				bool  backupFilter = g.IsLinearFilter();
				
				try
				{
					// Growth starts at 1.5 and adds 0.42 per tick; scale2 then applies the game
					// form's scale percent around the surface origin.
					float scale1 = 1.5f + time * 0.42f;
					float scale2 = form.GameForm.scale_ / 100.0f;
					
					Matrix matrix = new Matrix();
					
					//人の書き込み(荷物無し)
					int id2x = (int) (x_ + 10);
					int id2y = (int) (y_ + 15);
					
					matrix.PostScale(scale, scale, 0, 0);
					
					matrix.PostTranslate(this.surface_.GetX(), this.surface_.GetY());
					matrix.PostScale(scale1, scale1, this.surface_.GetX() + (int) (id2x * scale), this.surface_.GetY() + (int) (id2y * scale));
					
					matrix.PostScale(scale2, scale2, this.surface_.GetX(), this.surface_.GetY());
					matrix.PostTranslate(0 * (1 - scale2) * scale, 0 * (1 - scale2) * scale);
					
					g.SetMatrix(matrix);
					
					g.SetRenderMode(1, alpha, 255 - alpha);
					
					g.LinearFilter(true);
					
					form.GameForm.DrawHuman(g, id2x - 10, id2y - 15, form.GameForm.HumanFace[human], form.GameForm.HumanBody(human),
					                        form.GameForm.HumanAnime[human], form.GameForm.HumanFireNow[human], form.GameForm.HumanFish[human]);
					
					g.SetRenderMode(0, 255, 0);
				}
				finally
				{
					g.LinearFilter(backupFilter);
					g.SetMatrix(backup);
				}
			}
			else if (id_ == ID_MAPCHIP)
			{
				int[] values = (int[]) arg_;
				
				int bill = values[2];
				
				int alpha = 180 - (180 / 9) * time;
				
				if (alpha <= 0)
				{
					return ;
				}
				
				Matrix backup = g.GetMatrix(null);
				
				bool  backupFilter = g.IsLinearFilter();
				
				try
				{
					// Map chips grow slowly, 0.05 per tick, around an anchor offset of 30,15;
					// index 2 of the argument selects the building sample.
					float scale1 = 1.0f + time * 0.05f;
					float scale2 = form.GameForm.scale_ / 100.0f;
					
					Matrix matrix = new Matrix();
					
					//単一タイル配置の書き込み
					int id2x = (int) (x_ + 30);
					int id2y = (int) (y_ + 15);
					
					matrix.PostScale(scale, scale, 0, 0);
					
					matrix.PostTranslate(this.surface_.GetX(), this.surface_.GetY());
					matrix.PostScale(scale1, scale1, this.surface_.GetX() + (int) (id2x * scale), this.surface_.GetY() + (int) (id2y * scale));
					
					matrix.PostScale(scale2, scale2, this.surface_.GetX(), this.surface_.GetY());
					matrix.PostTranslate(0 * (1 - scale2) * scale, 0 * (1 - scale2) * scale);
					
					g.SetMatrix(matrix);
					
					g.SetRenderMode(1, alpha, 255 - alpha);
					g.LinearFilter(true);
					
					form.GameForm.DrawBillSample(g, id2x - 30, id2y - 15, bill);
					g.SetRenderMode(0, 255, 0);
				}
				finally
				{
					g.LinearFilter(backupFilter);
					g.SetMatrix(backup);
				}
			}
		}
	}

}
