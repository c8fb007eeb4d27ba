namespace form
{
	// 新しい学校: the set-up's tables and the fresh school's types, uniforms, field and first student,
	// which the set-up screen (ModeForm 33) edits.
	public partial class GameForm
	{
		public const int SetFaceMax = 8;		// faces to choose from, per gender
		private const int GirlFace = 35;		// girls' faces start here

		public static string[] TypeName = { "普通", "秀才", "体育会系", "芸術家", "天然", "ｸｰﾙ", "お嬢様", "熱血" };
		// body sprite of each uniform, [0] boys, [1] girls (as long as SeifukuEnabled's rows)
		public static int[][] SeifukuGraph = { new int[] { 0, 1, 2, 3, 4, 5, 6, 7 }, new int[] { 8, 9, 10, 11, 12, 13, 14, 15 } };

		/// <summary>
		/// Four types and three uniforms a gender to choose from, the first field, and the first student
		/// (human 0, resident 0).
		/// </summary>
		private static void NewSchool()
		{
			SchoolName = "さくら学園";
			for (int t = 0; t < 4; t++)
			{
				TypeEnabled[t] = 2;
				TypeList[TypeListMax++] = t;
			}
			for (int i = 0; i < 3; i++)
			{
				SeifukuEnabled[0][i] = 1;
				SeifukuEnabled[1][i] = 1;
			}
			SeifukuKigae = new int[][] { new int[] { SeifukuGraph[0][0] }, new int[] { SeifukuGraph[1][0] } };
			SetNextSeifuku[0] = SeifukuGraph[0][0];
			SetNextSeifuku[1] = SeifukuGraph[1][0];
			LoadMapField(0);

			HumanEnabled[0] = 1;
			HumanZyumin[0] = 0;
			HumanClass[0] = 10;
			HumanStatus[0] = 1;
			ZyuminEnabled[0] = 1;
			ZyuminName[0] = "山田 太郎";
			SchoolHumanMax[0] = 1;
			SetFaceIndex = 0;
			TypeIndex = 0;
			FormPageNow = 0;
			SetFirstStudent();
		}

		/// <summary>The first student's face, body and type from the set-up's choices.</summary>
		public static void SetFirstStudent()
		{
			ZyuminFace[0] = SetFaceIndex + ZyuminSeibetu[0] * GirlFace;
			HumanFace[0] = ZyuminFace[0];
			ZyuminBody[0] = SeifukuKigae[ZyuminSeibetu[0]][0];
			ZyuminType[0] = TypeList[TypeIndex];
		}

		/// <summary>Steps the uniform of gender g among the available ones; it is worn from now on.</summary>
		public static void SetUniform(int g, int step)
		{
			int n = 0;
			foreach (int e in SeifukuEnabled[g])
			{
				if (e == 1)
				{
					n++;
				}
			}
			SetSeifukuIndex[g] = (SetSeifukuIndex[g] + step + n) % n;
			int k = 0;
			for (int i = 0; i < SeifukuEnabled[g].Length; i++)
			{
				if (SeifukuEnabled[g][i] == 1)
				{
					if (k == SetSeifukuIndex[g])
					{
						SeifukuKigae[g][0] = SeifukuGraph[g][i];
						SetNextSeifuku[g] = SeifukuGraph[g][i];
					}
					k++;
				}
			}
		}
	}
}
