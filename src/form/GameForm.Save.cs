using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace form
{
	// セーブ: a screen's cursor state (SaveForm/LoadForm) and the game's part of the game save.
	public partial class GameForm
	{
		// StatusX, StatusY, FormX, FormY, FormPageNow kept by SaveForm, by ModeForm
		private static int[][] formState_ = New2(101, 5);

		/// <summary>Keeps the cursor state of screen form, for LoadForm when the player comes back to it.</summary>
		public static void SaveForm(int form)
		{
			formState_[form] = new int[] { StatusX, StatusY, FormX, FormY, FormPageNow };
		}

		public static void LoadForm(int form)
		{
			int[] s = formState_[form];
			StatusX = s[0];
			StatusY = s[1];
			FormX = s[2];
			FormY = s[3];
			FormPageNow = s[4];
		}

		/// <summary>
		/// The game's state: every public static field of GameForm that holds numbers or text (int,
		/// long, string and arrays of them), each as its name and its value.
		/// </summary>
		public static byte[] WriteGame()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			foreach (FieldInfo f in typeof(GameForm).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsInitOnly && !f.IsLiteral && Saved(f.FieldType)))
			{
				w.Write(f.Name);
				WriteValue(w, f.GetValue(null));
			}
			w.Flush();
			return ms.ToArray();
		}

		public static void LoadGame(byte[] data)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(data));
			while (r.BaseStream.Position < data.Length)
			{
				FieldInfo f = typeof(GameForm).GetField(r.ReadString());
				f.SetValue(null, ReadValue(r, f.FieldType));
			}
		}

		private static bool Saved(Type t)
		{
			return t == typeof(int) || t == typeof(long) || t == typeof(string) || (t.IsArray && Saved(t.GetElementType()));
		}

		// A string or an array is led by whether it is there (not null); an array then by its length.
		private static void WriteValue(BinaryWriter w, object v)
		{
			if (v is int i)
			{
				w.Write(i);
				return;
			}
			if (v is long l)
			{
				w.Write(l);
				return;
			}
			w.Write(v != null);
			if (v is string s)
			{
				w.Write(s);
			}
			else if (v is Array a)
			{
				w.Write(a.Length);
				foreach (object e in a)
				{
					WriteValue(w, e);
				}
			}
		}

		private static object ReadValue(BinaryReader r, Type t)
		{
			if (t == typeof(int))
			{
				return r.ReadInt32();
			}
			if (t == typeof(long))
			{
				return r.ReadInt64();
			}
			if (!r.ReadBoolean())
			{
				return null;
			}
			if (t == typeof(string))
			{
				return r.ReadString();
			}
			Array a = Array.CreateInstance(t.GetElementType(), r.ReadInt32());
			for (int i = 0; i < a.Length; i++)
			{
				a.SetValue(ReadValue(r, t.GetElementType()), i);
			}
			return a;
		}
	}
}
