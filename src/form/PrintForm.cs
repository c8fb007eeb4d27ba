/*
 * Draws a debug overlay: a strip of performance readouts (frame rate, free heap, image count,
 * image-creation figure, draw and update times), then, under GameForm's DM_On flags, a dump of
 * simulation state for the selected person, building or map cell. All work happens in Draw. Update
 * does nothing. A key pulse cycles mode_ through three states: 0 blanks the strip and draws
 * nothing else, 1 shows numbers, 2 shows labels. Draw resets the shared pos_ cursor each frame,
 * and DrawInfo advances it entry by entry. DrawNum renders each value as text, or as sprite digits
 * once sprite slot 4 is loaded.
 */
using kairo.common;
using kairo.common.cfg;
using kairo.unity.ui;
using kairo.unity.util;
using java.lang;
using main;

namespace form
{
	public class PrintForm : MyFormBase
	{
		private AppData apdat_;

		private Canvas canvas_;

		private JRuntime runtime_;

		/// <summary>
		/// Frame counter bumped on every Draw. DrawInfo shows labels instead of numbers while it is
		/// below 40, so the first 40 frames name each readout.
		/// </summary>
		private int loop_;

		/// <summary>
		/// Cursor (x, y) shared by Draw and DrawInfo. Draw reinitialises it every frame, and each
		/// DrawInfo call moves it past the entry it just drew.
		/// </summary>
		private int[] pos_ = new int[2];

		private int screenWidth_;

		private int screenHeight_;

		/// <summary>
		/// Display mode: 0 hides everything, 1 shows values, 2 shows labels. Init starts it at 1.
		/// </summary>
		private int mode_;

		/// <summary>
		/// Public static so it can be assigned from outside. This class only reads it, as the "drw"
		/// readout.
		/// </summary>
		public static long drawMSec_;

		public static long updateMSec_;

		public static long skipCount_;

		public PrintForm()
			: base(6)
		{
		}

		/// <summary>
		/// The fixed 240x260 size makes screenHeight_ &gt; 240, so the horizontal "tall" layout is
		/// the one in effect.
		/// </summary>
		public override bool Init()
		{
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			runtime_ = JRuntime.GetRuntime();
			screenWidth_ = 240;
			screenHeight_ = 260;
			mode_ = 1;
			return true;
		}

		public override bool Update()
		{
			return true;
		}

		public override void Draw(Graphics g)
		{
			// Each pulse steps the mode 1 → 2 → 0 → 1.
			if (canvas_.CheckKeyPulse(1))
			{
				mode_ = (mode_ + 1) % 3;
			}
			loop_++;
			// In the tall layout entries run rightward along y=240. Otherwise they start at y=24
			// and stack downward 12 px apart.
			pos_[0] = 2;
			pos_[1] = 240;
			bool tall = screenHeight_ > 240;
			if (!tall)
			{
				pos_[1] = 24;
			}
			int imageCount = Config.drawImageCount_;
			int stringCount = Config.drawStringCount_;
			int shapeCount = Config.drawShapeCount_;
			int imageArea = Config.drawImageArea_;
			int sourceImageArea = Config.drawSourceImageArea_;
			// Clears the 240x20 strip behind the readouts. It is white normally and black in mode
			// 0, which blanks it.
			if (tall)
			{
				g.SetColor(255, 255, 255);
				if (mode_ == 0)
				{
					g.SetColor(0, 0, 0);
				}
				g.FillRect(0f, (float)pos_[1], 240f, 20f);
			}
			// Mode 0 returns here, so it also suppresses the whole GameForm debug dump below.
			if (mode_ == 0)
			{
				return;
			}
			DrawInfo(g, FormManager.GetInstance().GetFps(), pos_, 21, Graphics.GetColorOfRGB(0, 0, 0), false, "FPS");
			
			if (tall)
			{
				// Free memory is shown in KiB, e.g. 2,097,152 bytes → 2048.
				DrawInfo(g, runtime_.FreeMemory() / 1024L, pos_, 42, Graphics.GetColorOfRGB(0, 0, 0), false, "HEAP");
			}
			if (tall)
			{
				DrawInfo(g, imageCount, pos_, 28, Graphics.GetColorOfRGB(0, 0, 255), false, "icnt");
			}
			if (tall)
			{
				// Passes percent = true, so DrawNum treats the value as hundredths and prints it
				// with two decimals.
				DrawInfo(g, Config.createImageArea_ / 57600, pos_, 49, Graphics.GetColorOfRGB(255, 0, 0), true, "imake");
			}
			DrawInfo(g, drawMSec_, pos_, 21, Graphics.GetColorOfRGB(0, 255, 255), false, "drw");
			DrawInfo(g, updateMSec_, pos_, 21, Graphics.GetColorOfRGB(128, 128, 128), false, "upd");

			//変数を判定して
			GameForm.DebugEmulator = 1;
			if (GameForm.DebugEmulator == 1)
			{
				// Widens the clip 24 px above and 24 px below the display so the top map band and
				// bottom status band can be drawn. The final SetClip restores it.
				g.SetClip(0f, -24f, GameForm.DisplayX, GameForm.DisplayY + 24 + 24);
				int i;
				//Person
				if (GameForm.DM_On[0] == 1)
				{
					g.SetColor(255, 0, 0);
					i = 0;
					for (; i < GameForm.HumanMax; i++)
					{
						// Rows climb 14 px per person from 12 px above the bottom: person 0 at
						// DisplayY-12, person 3 at DisplayY-54.
						g.DrawString(i + " " + GameForm.ZyuminName[GameForm.HumanZyumin[i]], 1, GameForm.DisplayY - 14 * i - 12);
						// The second column, at x=80, appears only for people who have at least
						// one route point.
						if (GameForm.HumanPMax[i] >= 1)
						{
							g.DrawString(GameForm.HumanMode[i] + " " + GameForm.HumanStop[i] + " " + GameForm.HumanTime[i] + 
								" " + GameForm.ObjecSY[GameForm.HumanObjec[i]], 80, GameForm.DisplayY - 14 * i - 12);
						}
					}
				}
				//Status
				if (GameForm.DM_On[0] == 1)
				{
					g.SetColor(255, 255, 255);
					// Fills the 24 px band just below the display, which the widened clip makes
					// visible.
					g.FillRect(0f, GameForm.DisplayY, GameForm.DisplayX, 24);
					g.SetColor(30, 30, 30);
					// Selection precedence is person first, then building, then map cell.
					if (GameForm.PointerHuman >= 0)
					{
						i = GameForm.PointerHuman;
						int j;
						int[] array = new int[5];
						j = 0;
						for (; j < 5; j++)
						{
							array[j] = GameForm.CallKamokuMax(GameForm.HumanZyumin[i],j);
						}
						g.DrawString(
						GameForm.ZyuminName[GameForm.HumanZyumin[i]] + i + " m" + GameForm.HumanMode[i] + " t" + GameForm.HumanTime[i] + " am" 
						+ GameForm.HumanActionTime[i] + " at" + GameForm.HumanActionTime[i], 
						1, GameForm.DisplayY + 12 - 12);//人物
						g.DrawString("ｵｰﾗ" + GameForm.HumanFireNow[i] +  " non" + GameForm.HumanNarabuNon[i] + " gt" + GameForm.HumanGoTime[i] + " b" + GameForm.HumanBill[i] + 
							" mt" + GameForm.HumanGoMeet[i] + " h" + GameForm.HumanHome[i] +" st" + GameForm.HumanStatus[i],
						1, GameForm.DisplayY + 12 * 2 - 12); //人物

						// A person heading to a meeting gets that meeting's attendee list drawn
						// upward from the bottom, 12 px per attendee. Each attendee index comes
						// from MeetHumanMaxList.
						if (GameForm.HumanGoMeet[i] >= 0)
						{
							j = 0;
							for (; j < GameForm.MeetHumanMax[GameForm.HumanGoMeet[i]]; j++)
							{
								g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.MeetHumanMaxList[GameForm.HumanGoMeet[i]][j]]] + " " + GameForm.HumanMode[GameForm.MeetHumanMaxList[GameForm.HumanGoMeet[i]][j]]
								+ " " + GameForm.HumanGoMeet[GameForm.MeetHumanMaxList[GameForm.HumanGoMeet[i]][j]]
								+ " " + GameForm.HumanMeetHost[GameForm.MeetHumanMaxList[GameForm.HumanGoMeet[i]][j]],
								1, GameForm.DisplayY - 12 * j -12); //会議
							}
						}
						if (GameForm.DM_On[0] == 1)
						{
							if (GameForm.HumanPMax[i] > 0)
							{
								j = 0;
								for (; j < GameForm.HumanPMax[i]; j++)
								{
									g.SetColor(255, 0, 0);
									// Projects a route point to the isometric screen. Both
									// coordinates are scaled by ×60/12/100 horizontally and
									// ×30/12/100 vertically, using integer steps. Example:
									// PX=2400, PY=1200 gives x = 120−60+30 = 90 and y = 60+30 = 90
									// plus TakasaY(i), with the camera offsets then subtracted.
									g.FillRect(-GameForm.CameraX + GameForm.HumanPX[i][j] * 60 /12 / 100 -
										GameForm.HumanPY[i][j] * 60 /12/ 100 + 30, -GameForm.CameraY + GameForm.HumanPX[i][j] 
										* 30 / 12 / 100 + GameForm.HumanPY[i][j] * 30 / 12 / 100 + 
										GameForm.TakasaY(i), 3f, 3f);
									g.SetColor(255, 255, 255);
									// The index is drawn four times in white, offset by one pixel
									// left, right, up and down. A final black copy at the centre
									// then gives an outlined label that stays readable on any
									// background.
									g.DrawString(j + "",-GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 12 / 100 -
										GameForm.HumanPY[i][j] * 60 / 12 / 100 + 30 - 1, -GameForm.CameraY + GameForm.HumanPX[i][j] 
										* 30 / 12 / 100 + GameForm.HumanPY[i][j] * 30 / 12 / 100 + 
										GameForm.TakasaY(i) - 12);
									g.DrawString(j + "",-GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 12 / 100 -
										GameForm.HumanPY[i][j] * 60 / 12 / 100 + 30 + 1, -GameForm.CameraY + GameForm.HumanPX[i][j] 
										* 30 / 12 / 100 + GameForm.HumanPY[i][j] * 30 / 12 / 100 + 
										GameForm.TakasaY(i) - 12);
									g.DrawString(j + "",-GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 12 / 100 -
										GameForm.HumanPY[i][j] * 60 / 12 / 100 + 30, 
										-GameForm.CameraY + GameForm.HumanPX[i][j] 
										* 30 / 12 / 100 + GameForm.HumanPY[i][j] * 30 / 12 / 100 + 
										GameForm.TakasaY(i) - 1 - 12);
									g.DrawString(j + "",-GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 12 / 100 -
										GameForm.HumanPY[i][j] * 60 / 12 / 100 + 30, -GameForm.CameraY + GameForm.HumanPX[i][j] 
										* 30 / 12 / 100 + GameForm.HumanPY[i][j] * 30 / 12 / 100 + 
										GameForm.TakasaY(i) + 1 - 12);

									g.SetColor(0, 0, 0);
									g.DrawString(j + "",-GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 12 / 100 -
										GameForm.HumanPY[i][j] * 60 / 12 / 100 + 30,
										-GameForm.CameraY + GameForm.HumanPX[i][j] 
										* 30 / 12 / 100 + GameForm.HumanPY[i][j] * 30 / 12 / 100 + 
										GameForm.TakasaY(i) - 12);

									// Blue segments join each route point to the previous one,
									// tracing the path in order.
									if (j > 0)
									{
										g.SetColor(0, 0, 255);
										g.DrawLine(-GameForm.CameraX + GameForm.HumanPX[i][j - 1] * 60 / 12 / 100 -
										GameForm.HumanPY[i][j - 1] * 60 / 12 / 100 + 30, -GameForm.CameraY + GameForm.HumanPX[i][j - 1] 
										* 30 / 12 / 100 + GameForm.HumanPY[i][j - 1] * 30 / 12 / 100 + 
										GameForm.TakasaY(i), -GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 12 / 100 -
										GameForm.HumanPY[i][j] * 60 / 12 / 100 + 30, -GameForm.CameraY + GameForm.HumanPX[i][j] 
										* 30 / 12 / 100 + GameForm.HumanPY[i][j] * 30 / 12 / 100 + 
										GameForm.TakasaY(i), 1);
									}
									g.SetColor(0, 255, 0);
									// This green line runs from the person to the second-to-last
									// route point, so it reads index HumanPMax - 2 and is drawn
									// only when there are at least two points.
									if (GameForm.HumanPMax[i] >= 2)
									{
										g.DrawLine(-GameForm.CameraX + GameForm.HumanX[i] * 60 / 12 / 100 - GameForm.HumanY[i] * 60 / 12 / 100+ 30,
											-GameForm.CameraY + GameForm.HumanX[i] * 30 / 12 / 100 + GameForm.HumanY[i] * 30 / 12 / 100,
											-GameForm.CameraX + GameForm.HumanPX[i][GameForm.HumanPMax[i] - 2] * 60 / 12 / 100 - GameForm.HumanPY[i][GameForm.HumanPMax[i] - 2] * 60 / 12 / 100 + 30,
											-GameForm.CameraY + GameForm.HumanPX[i][GameForm.HumanPMax[i] - 2] * 30 / 12 / 100 + GameForm.HumanPY[i][GameForm.HumanPMax[i] - 2] * 30 / 12 / 100 + GameForm.TakasaY(i), 1	);
									}

									// HumanPNow indexes the route point the person is heading
									// toward, so it must lie within 0..HumanPMax-1.
									g.SetColor(255, 0, 0);
									// The red line joins the person to the route point currently
									// being walked to.
									g.DrawLine(-GameForm.CameraX + GameForm.HumanX[i] * 60 / 12 / 100 - GameForm.HumanY[i] * 60 / 12 / 100 + 30,
										-GameForm.CameraY + GameForm.HumanX[i] * 30 / 12 / 100 + GameForm.HumanY[i] * 30 / 12 / 100,
										-GameForm.CameraX + GameForm.HumanPX[i][GameForm.HumanPNow[i]] * 60 / 12 / 100 - GameForm.HumanPY[i][GameForm.HumanPNow[i]] * 60 / 12 / 100 + 30,
										-GameForm.CameraY + GameForm.HumanPX[i][GameForm.HumanPNow[i]] * 30 / 12 / 100 + GameForm.HumanPY[i][GameForm.HumanPNow[i]] * 30 / 12 / 100 + GameForm.TakasaY(i), 1);
								}

								// A 72x48 box in the bottom-right corner holds three
								// right-anchored lines at x=240. They show the person's position,
								// the current target point and the last route point (index
								// HumanPMax-1).
								g.SetColor(255, 255, 255);
								g.FillRect(168, GameForm.DisplayY - 48, 72, 48);
								g.SetColor(55, 55, 55);
								g.DrawString(GameForm.HumanX[i] + "," + GameForm.HumanY[i], 
									240, GameForm.DisplayY + 12 - 48 - 12,4);
								g.DrawString(GameForm.HumanPX[i][GameForm.HumanPNow[i]] + "," + GameForm.HumanPY[i][GameForm.HumanPNow[i]],
									240, GameForm.DisplayY + 12 - 36 - 12,4);
								g.DrawString(GameForm.HumanPX[i][GameForm.HumanPMax[i] - 1] + "," + GameForm.HumanPY[i][GameForm.HumanPMax[i] - 1],
									240, GameForm.DisplayY + 12 - 24 - 12,4);
							}
						}
					}
					else if (GameForm.PointerBill >= 0)
					{
						//建物状態
						i = GameForm.PointerBill;//番号

						// One-line summary of the selected building, including its current and
						// maximum occupancy as "now/max".
						g.DrawString(GameForm.KentikuName[GameForm.BillKentiku[i]] + " " + i + " " + GameForm.BillWaitMax[i]
						+ " " + GameForm.BillInNow[i] + "/" + GameForm.BillInMax[i] + "人" + " PMax" + GameForm.BillPlusObjecMax[i]
						+ " " + GameForm.BillDayTeacher[i] + " ms" + GameForm.BillMast[i], 1, GameForm.DisplayY + 12 - 12);
					}
					else
					{
						int objec = 0;
						// Keeps a two-cell margin from every map edge before calling SerchWall at
						// the pointed cell.
						if (GameForm.PointX >= 2 && GameForm.PointY >= 2 && GameForm.PointX < GameForm.MapMaxX - 2 && GameForm.PointY < GameForm.MapMaxY - 2)
						{
							g.DrawString("SerchWall " + GameForm.SerchWall(GameForm.PointX, GameForm.PointY)[0] + " " +
							GameForm.SerchWall(GameForm.PointX, GameForm.PointY)[1] + " " + GameForm.SerchWall(GameForm.PointX, GameForm.PointY)[2] +
							" " + GameForm.SerchWall(GameForm.PointX, GameForm.PointY)[3], 1, GameForm.DisplayY + 12 - 12);
						}

						//状態表示
						 i = 0;
						// Counts the object slots whose enabled flag is 1. The line below shows
						// used slots and the remainder of ObjecEnabled's length.
						for (; i < GameForm.ObjecEnabled.Length; i++)
						{
							if (GameForm.ObjecEnabled[i] == 1)
							{
								objec++;
							}
						}
						g.DrawString(objec + "使用 残り" + (GameForm.ObjecEnabled.Length - objec),
							240, GameForm.DisplayY + 12, 4);
					}
				}
				//Map
				g.SetColor(0, 0, 0);

				// The second flag controls a 24 px band above the display, at negative y, made
				// visible by the widened clip.
				if (GameForm.DM_On[2] == 1)
				{
					g.SetColor(255, 255, 255);
					g.FillRect(0f, -24f, GameForm.DisplayX, 24f);
					g.SetColor(30, 30, 30);
					g.DrawString("ModeForm:" + GameForm.ModeForm + " FX:" + GameForm.FormX + " FY" + GameForm.FormY + " SX:" 
						+ GameForm.StatusX + " SY:" + GameForm.StatusY
						+ " P:" + GameForm.FormPageNow, 1, -12f);

					// The same two-cell margin guards the MapIndex, MapData and MapTakasa lookups
					// at the pointed cell.
					if (GameForm.PointX >= 2 && GameForm.PointY >= 2 && GameForm.PointX < GameForm.MapMaxX - 2 && GameForm.PointY < GameForm.MapMaxY - 2)
					{
						g.SetColor(30, 30, 30);
						g.DrawString("MapIndex:" + GameForm.MapIndex[GameForm.PointX][GameForm.PointY] + " Dat:" + 
							GameForm.MapData[GameForm.PointX][GameForm.PointY] + " Taka:" + GameForm.MapTakasa[GameForm.PointX][GameForm.PointY],
							1, -12f);
						g.DrawString(GameForm.PointerX + "," + GameForm.PointerY + " " + GameForm.PointX + "," + GameForm.PointY,
							239, -12f, 4);
						
					}

					//状態表示
					int objec = 0;
					i = 0;
					
					for (; i < GameForm.ObjecEnabled.Length; i++)
					{
						if (GameForm.ObjecEnabled[i] == 1)
						{
							objec++;
						}
					}
					string text = "";
					text += " 現" + objec + " 残" + (GameForm.ObjecEnabled.Length - objec);
					text += " d" + GameForm.DebugObjecDraw + " a" + GameForm.DebugAlphaDraw;
					g.DrawString(text, 1, 0);

					GameForm.ModeFormZenkai = -1;
				}
				// Restores the clip to the display area so later drawing cannot spill into the
				// debug bands.
				g.SetClip(0f, 0f, GameForm.DisplayX, GameForm.DisplayY);
			}
		}

		/// <summary>
		/// Draws one readout at pos. In the tall layout it first outlines a box of width w+1 and
		/// height 13 in the entry's colour. It then shows the label centred, in mode 2 or during
		/// the first 40 frames, and otherwise the number right-aligned. Tall layout advances x by
		/// w+5: FPS at x=2 with w=21 moves the cursor to 28, then HEAP (42) to 75, and so on. The
		/// other layout moves down 12 px instead.
		/// </summary>
		public void DrawInfo(Graphics g, long value, int[] pos, int w, int color, bool percent, string text)
		{
			bool tall = screenHeight_ > 240;
			if (tall)
			{
				g.SetColor(color);
				g.DrawRect(pos[0] - 1, pos[1] + 3, w + 2 - 1, 13);
			}
			if (mode_ == 2 || loop_ < 40)
			{
				g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
				g.DrawString(text, pos[0] + w / 2, pos[1] + 10, Graphics.HCENTER | Graphics.BASELINE);
			}
			else
			{
				DrawNum(g, value, pos[0], pos[1] + 10, w, percent);
			}
			if (tall)
			{
				pos[0] += w + 5;
			}
			else
			{
				pos[1] += 12;
			}
		}

		public void DrawNum(Graphics g, long value, int x, int y, int w)
		{
			DrawNum(g, value, x, y, w, false);
		}

		/// <summary>
		/// Percent values are hundredths: 1234 splits into whole "12" and fraction "34". The whole
		/// part and decimal point are drawn only when the value is at least 100, so smaller values
		/// show only the fraction.
		/// </summary>
		public void DrawNum(Graphics g, long value, int x, int y, int w, bool percent)
		{
			int slot = 4;
			if (percent)
			{
				string whole = JString.ValueOf(value / 100L);
				string fraction = StringUtil.FormatString(JString.ValueOf(value % 100L), 2, '0');
				// Text fallback, used when the resource sheet or sprite slot 4 is absent. The
				// whole part sits left of the fraction, 6 px per fraction character.
				if (apdat_.resCom_ == null || apdat_.resCom_.seb == null || apdat_.resCom_.seb[slot] == null)
				{
					g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
					g.DrawString(fraction, x + w, y, Graphics.BASELINE | Graphics.RIGHT);
					if (value / 100L > 0L)
					{
						g.DrawString(whole + ".", (x + w) - StringEx.Length(fraction) * 6, y, Graphics.BASELINE | Graphics.RIGHT);
					}
				}
				else
				{
					apdat_.DrawNumImage(g, slot, fraction, (x + w) - 1, y, 0, Graphics.BASELINE | Graphics.RIGHT);
					if (value / 100L > 0L)
					{
						// With sprites, the whole part shifts left by the fraction's length times
						// element 4 of sprite (0,0) plus 6 px. A 2x2 filled square in the gap
						// serves as the decimal point.
						apdat_.DrawNumImage(g, slot, whole, ((x + w) - 1) - StringEx.Length(fraction) * apdat_.resCom_.seb[slot].GetSprite(0, 0)[4] - 6, y, 0, Graphics.BASELINE | Graphics.RIGHT);
						g.SetColor(Graphics.GetColorOfRGB(64, 46, 64));
						g.FillRect((((x + w) - 1) - StringEx.Length(fraction) * apdat_.resCom_.seb[slot].GetSprite(0, 0)[4]) - 4, y + 3, 2f, 2f);
					}
				}
			}
			else if (apdat_.resCom_ == null || apdat_.resCom_.seb == null || apdat_.resCom_.seb[slot] == null)
			{
				g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
				g.DrawString(JString.ValueOf(value), x + w, y, Graphics.BASELINE | Graphics.RIGHT);
			}
			else
			{
				apdat_.DrawNumImage(g, slot, value, (x + w) - 1, y, 0, Graphics.BASELINE | Graphics.RIGHT);
			}
		}

		public override bool Resume()
		{
			return true;
		}

		public override bool Finish()
		{
			return true;
		}

		public override bool CheckMainWindow()
		{
			return false;
		}
	}
}
