// Stand-in for the kairo framework's resource packs (outside code). A pack is UTF-8 text, one resource a
// line: "img NAME W H", "seb NAME FRAMES", "sound NAME"; blank lines and lines starting with # are skipped.
using System;
using System.Collections.Generic;
using System.Text;
using kairo.unity.ui;

namespace kairo.unity.io
{
	public class ResourceManager
	{
		public Image[] img;
		public SpriteSet[] seb;
		public SoundBase[] sound;

		// The seven arguments (all null at every call) are unused.
		public ResourceManager(object a, object b, object c, object d, object e, object f, object g)
		{
		}

		// mode: 3 at every call; unused.
		public void Load(byte[] data, int mode)
		{
			List<Image> imgs = new List<Image>();
			List<SpriteSet> sebs = new List<SpriteSet>();
			List<SoundBase> sounds = new List<SoundBase>();
			foreach (string raw in Encoding.UTF8.GetString(data).Split('\n'))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				switch (f[0])
				{
					case "img":
						imgs.Add(new Image(f[1], int.Parse(f[2]), int.Parse(f[3])));
						break;
					case "seb":
						sebs.Add(new SpriteSet(f[1], int.Parse(f[2])));
						break;
					case "sound":
						sounds.Add(new SoundBase(f[1]));
						break;
					default:
						throw new FormatException("unknown resource: " + line);
				}
			}
			img = imgs.ToArray();
			seb = sebs.ToArray();
			sound = sounds.ToArray();
		}

		// Reads the pack from the bundled data (Storage place 3).
		public void Load(string fileName, int mode)
		{
			Load(Storage.Read(3, false, fileName), mode);
		}

		public void Dispose()
		{
			if (img != null)
			{
				foreach (Image i in img)
				{
					i.Dispose();
				}
			}
			img = null;
			seb = null;
			sound = null;
		}

		public void DrawSeb(Graphics g, int x, int y, int sebIndex, int frame)
		{
			seb[sebIndex].DrawFrame(g, x, y, img, frame, 0);
		}
	}
}
