using System;
using System.Collections.Generic;
using System.Text;
using kairo.unity.io;
using kairo.unity.ui;
using main;

namespace form
{
	/// <summary>
	/// The map form: the school's field through the camera, the pointer and the messages. Ok (or the
	/// ﾒﾆｭｰ soft key) opens the main menu. While ModeMenu or ModeForm is set and the map is on top,
	/// it pushes the in-game overlay (SubForm type 9) that runs those screens and pops itself when
	/// both are 0 again: a screen is entered by setting ModeForm and making this form current.
	/// A cell (x, y) lies at map pixel ((x - y) * 30, (x + y) * 15), raised 15 a MapTakasa step of 20.
	/// </summary>
	public partial class GameForm
	{
		private const int MessageFrames = 60;
		private static readonly string[] MessageText = new string[4];

		private int paintX_;
		private int paintY_;

		public override bool Init()
		{
			base.Init();
			ResetOffscreenImage();
			return true;
		}

		public override bool Update()
		{
			base.Update();
			apdat_.PlayBgm(SoundBGM);
			for (int i = 0; i < MessageTime.Length; i++)
			{
				if (MessageTime[i] > 0)
				{
					MessageTime[i]--;
				}
			}
			UpdateBuild();
			if (ModeMenu == 0 && ModeForm == 0 && PointerMode == 0
				&& (canvas_.CheckKeyPulse(1048576) || apdat_.IsPushSoftLabel(2)))
			{
				MenuTime[0] = 0;
				ModeMenu = 1;
			}
			YearStep();
			HosokuStep();
			CameraControl();
			SoftKeyChange();
			SetSoftLabel(SoftLabelTemp1, SoftLabelTemp2, null, null);
			if (ModeMenu != 0 || ModeForm != 0)
			{
				Push(new SubForm(SubForm.TYPE_DEFAULT));
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			if (GameWidth != view_.GetGameWidth() || GameHeight != view_.GetGameHeight())
			{
				ResetOffscreenImage();
			}
			if (MapDrawFlag == 0 || paintX_ != CameraX || paintY_ != CameraY)
			{
				G2 = imgOff.GetGraphics();
				PaintMap(G2);
				paintX_ = CameraX;
				paintY_ = CameraY;
				MapDrawFlag = 1;
			}
			g.DrawImage(imgOff, 0, 0, 0, 0, GameWidth, GameHeight);
			DrawBuild(g);
			DrawYear(g);

			// 自由ポインタ: a tile outline round the pointer
			if (PointerMode == 0)
			{
				int px = (PointerX - CameraX) * scale_ / 100;
				int py = (PointerY - CameraY) * scale_ / 100;
				int w = 30 * scale_ / 100;
				int h = 15 * scale_ / 100;
				g.SetColor(255, 255, 255);
				g.DrawLine(px - w, py, px, py - h, 1);
				g.DrawLine(px, py - h, px + w, py, 1);
				g.DrawLine(px + w, py, px, py + h, 1);
				g.DrawLine(px, py + h, px - w, py, 1);
			}

			int y = 4;
			for (int i = 0; i < MessageTime.Length; i++)
			{
				if (MessageTime[i] > 0)
				{
					g.SetColor(40, 30, 20);
					g.FillRect(0, y, GameWidth, 14);
					g.SetColor(255, 255, 255);
					g.DrawString(MessageText[i], GameWidth / 2, y + 1, Graphics.HCENTER);
					y += 16;
				}
			}

			// a tap on the map is Ok
			if (apdat_.IsTopForm(this))
			{
				surface.GameView.AddTouch(g, 2, 0, 0, GameWidth, GameHeight, 0);
			}
		}

		/// <summary>The ground cells in view, back to front, into the cached map picture.</summary>
		private void PaintMap(Graphics g2)
		{
			int w = 60 * scale_ / 100;
			int h = 29 * scale_ / 100;
			g2.SetColor(60, 120, 70);
			g2.FillRect(0, 0, GameWidth, GameHeight);
			for (int y = 0; y < MapMaxY; y++)
			{
				for (int x = 0; x < MapMaxX; x++)
				{
					int step = MapTakasa[x][y] / 20;
					int sx = ((x - y) * 30 - CameraX) * scale_ / 100;
					int sy = ((x + y) * 15 - step * 15 - CameraY) * scale_ / 100;
					if (sx <= -w || sx >= GameWidth || sy <= -h || sy >= GameHeight)
					{
						continue;
					}
					// a building's cell shows ground under it
					int[] chip = ChipGraph[MapIndex[x][y] == 3 ? 0 : MapData[x][y]];
					if (step > 0)
					{
						g2.DrawScaledImage(imgFloorEdge, sx, sy + h / 2, w, step * 15 * scale_ / 100 + h / 2, 0, 0, 60, step * 15 + 15);
					}
					g2.DrawScaledImage(imgRoad[chip[0]], sx, sy, w, h, chip[1], chip[2], 60, 29);
				}
			}
		}

		/// <summary>A new map picture the size of the game view, painted on the next draw.</summary>
		public void ResetOffscreenImage()
		{
			GameWidth = view_.GetGameWidth();
			GameHeight = view_.GetGameHeight();
			imgOff = new Image("map", GameWidth, GameHeight);
			MapDrawFlag = 0;
		}

		/// <summary>
		/// Lays map field `field` out on the map (ground, road and pond cells and their height from
		/// assets/field.txt) and makes it the school's field. The map arrays must exist (NewGamePara).
		/// </summary>
		public static void LoadMapField(int field)
		{
			List<string> rows = new List<string>();
			foreach (string line in Encoding.UTF8.GetString(Storage.Read(3, false, "field.txt")).Split('\n'))
			{
				string row = line.TrimEnd('\r');
				if (row.Length > 0 && row[0] != '#')
				{
					rows.Add(row);
				}
			}
			for (int y = 0; y < MapMaxY; y++)
			{
				string row = rows[field * MapMaxY + y];
				for (int x = 0; x < MapMaxX; x++)
				{
					char c = row[x];
					MapData[x][y] = ChipLetters.IndexOf(c == '^' ? '.' : c);
					MapIndex[x][y] = MapData[x][y];
					MapTakasa[x][y] = (c == '^') ? 20 : 0;
				}
			}
			MapFieldIndex = field;
			MapDrawFlag = 0;
		}

		/// <summary>Moves the camera half the way to centring the pointer, each call.</summary>
		public static void CameraControl()
		{
			CameraX += (PointerX - GameWidth * 50 / scale_ - CameraX) / 2;
			CameraY += (PointerY - GameHeight * 50 / scale_ - CameraY) / 2;
		}

		/// <summary>Puts the pointer in the middle of what the camera shows.</summary>
		public static void SetCursorCamera()
		{
			PointerX = CameraX + GameWidth * 50 / scale_;
			PointerY = CameraY + GameHeight * 50 / scale_;
		}

		/// <summary>Queues a message over the map for a few seconds; a full queue drops its oldest.</summary>
		public static void AddMessage(int a, int b, string text)
		{
			int i = 0;
			while (i < MessageTime.Length - 1 && MessageTime[i] > 0)
			{
				i++;
			}
			if (MessageTime[i] > 0)
			{
				Array.Copy(MessageText, 1, MessageText, 0, i);
				Array.Copy(MessageTime, 1, MessageTime, 0, i);
			}
			MessageText[i] = text;
			MessageTime[i] = MessageFrames;
		}

		/// <summary>Soft-key labels of the map and the overlay: ｻｲﾄ on the main menu, ﾒﾆｭｰ on the map.</summary>
		public static void SoftKeyChange()
		{
			string[] labels = AppData.softLabels_;
			SoftLabelTemp1 = labels[0];
			SoftLabelTemp2 = labels[0];
			if (ModeMenu == 1 && ModeForm == 0)
			{
				SoftLabelTemp1 = labels[11];
			}
			else if (ModeMenu == 0 && ModeForm == 0 && PointerMode == 0)
			{
				SoftLabelTemp1 = labels[2];
			}
		}

		// 人物: a body sheet per body (16x16 poses, 4 a row), faces 8x8, 64 a sheet (8 a row)

		public static void DrawHuman(Graphics g, int x, int y, int face, int body, int pose)
		{
			DrawHuman(g, x, y, face, body, pose, 0, 0);
		}

		public static void DrawHuman(Graphics g, int x, int y, int face, int body, int pose, int fire)
		{
			DrawHuman(g, x, y, face, body, pose, fire, 0);
		}

		/// <summary>A person at x, y (top left): body in pose, face over it; fire &gt; 0 adds the aura, fish &gt; 0 the catch.</summary>
		public static void DrawHuman(Graphics g, int x, int y, int face, int body, int pose, int fire, int fish)
		{
			if (fire > 0)
			{
				g.DrawImage(imgFire, x - 4, y - 4, 0, 0, 24, 28);
			}
			g.DrawImage(imgBody[body], x, y + 8, pose % 4 * 16, pose / 4 * 16, 16, 16);
			g.DrawImage(imgFace[face / 64], x + 4, y + 2, face % 8 * 8, face % 64 / 8 * 8, 8, 8);
			if (fish > 0)
			{
				g.DrawImage(imgBodyFish, x, y + 8, 0, 0, 16, 16);
			}
		}

		/// <summary>Body sprite of a person: a student wears the uniform of the current change of clothes.</summary>
		public static int HumanBody(int human)
		{
			int zyumin = HumanZyumin[human];
			if (HumanSyurui[human] == 0)
			{
				return SeifukuKigae[ZyuminSeibetu[zyumin]][HumanKigae[human]];
			}
			return ZyuminBody[zyumin];
		}

		/// <summary>Speech balloon number fuki (20x20 cells, 8 a row below the minimap tiles of imgFuki).</summary>
		public static void DrawFuki(Graphics g, int x, int y, int fuki)
		{
			g.DrawImage(imgFuki, x, y, fuki % 8 * 20, 12 + fuki / 8 * 20, 20, 20);
		}

		/// <summary>0 to n - 1 (0 when n is 0).</summary>
		public static int Rndm(int n)
		{
			return Rnd.NextInt(n);
		}
	}
}
