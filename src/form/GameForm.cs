/*
 * Keeps the whole game state in static fields, so every form reads and writes one shared copy.
 * NewGamePara rebuilds every state array from the public Max sizes and resets every counter for a
 * fresh school. The sine and cosine tables and the image arrays are built by static initializers
 * when the type is first used. NewGamePara first allocates arrays and sets scalar defaults, then
 * calls the New... steps, so those steps start from fully reset state.
 */
using System;
using kairo.unity.ui;

namespace form
{
	/// <summary>
	/// The map form and the shared game state: static fields read and written by the SubForm
	/// screens, and the game rules they call. The state is in GameForm.State.cs, the rules in the
	/// piece of each topic (Year, People, Build, Events, Activities ...).
	/// </summary>
	public partial class GameForm : MyFormBase
	{
		// 画面
		public static int DisplayX = 240;
		public static int DisplayY = 240;
		public static int VIEW_W = 240;
		public static int VIEW_H = 240;
		public static int GameWidth = 240;
		public static int GameHeight = 240;
		public static int scale_ = 100;
		public static Graphics G2;
		public static int KidouAnime;
		public static int MainMode;
		public static int RefreshMode;
		public static java.util.JRandom Rnd;

		// sin/cos ×100, 240 steps of 1.5°
		public static int[] sintbl = Table(Math.Sin);
		/// <summary>
		/// Index 60 is a quarter turn, so sintbl[60] is 100 and costbl[60] is 0; index 120 gives 0
		/// and -100.
		/// </summary>
		public static int[] costbl = Table(Math.Cos);

		// 大きさ
		public static int MapMaxX = 40;
		/// <summary>
		/// Map size in cells. NewGamePara reads these when it allocates MapData, MapIndex and
		/// MapTakasa as [MapMaxX][MapMaxY] and when it places the pointer, so changes must be made
		/// before it is called.
		/// </summary>
		public static int MapMaxY = 30;
		public static int BillMax = 100;
		/// <summary>
		/// These counts size the per-entity arrays in NewGamePara. HumanMax sizes both sides of
		/// HumanFriend, giving 100 × 100 entries.
		/// </summary>
		public static int HumanMax = 100;
		public static int ZyuminMax = 200;
		public static int KentikuMax = 64;
		public static int PlantMax = 16;
		public static int SenmonMax = 32;
		public static int DreamMax = 32;
		public static int TypeMax = 16;
		public static int ZyugyoMax = 8;
		public static int BukatuMax = 5;
		public static int ItemMax = 5;
		public static int KadaiMax = 3;
		public static int FukiMax = 150;
		public static int PanMax = 10;

		private const int PointIdMax = 100;		// facility point ids (KentikuPoint)
		private const int ObjecMax = 200;		// map objects: people and buildings
		private const int RouteMax = 32;		// route points of a walker
		private const int MeetMax = 20;			// meetings
		private const int MeetMemberMax = 10;
		private const int SisterMax = 8;		// sister schools
		private const int OfferMax = 8;			// study-abroad offers
		private const int UniformMax = 8;		// uniforms per gender
		private const int TestMax = 15;			// test results kept (graph columns)
		private const int KaiwaLineMax = 64;

		// 画像 (BootForm fills these while loading; the four counts sum to 123)
		public static int DDAnimalMax = 16;
		public static int DDBillMax = 38;
		public static int DDBodyMax = 56;
		public static int DDRoadMax = 13;

		/// <summary>
		/// Sized from the DD counts when the type initializes, which only works because those
		/// fields are declared above. Changing a DD count later does not resize these arrays.
		/// </summary>
		public static Image[] imgAnimal = new Image[DDAnimalMax];
		public static Image[] imgBill = new Image[DDBillMax];
		public static Image[] imgBody = new Image[DDBodyMax];
		public static Image[] imgRoad = new Image[DDRoadMax];
		public static Image[] imgBodyOp = new Image[4];
		public static Image[] imgFace = new Image[3];
		public static Image[] imgEvent = new Image[3];
		public static Image imgBririlin;
		public static Image imgMain;
		public static Image imgCursorNo;
		public static Image imgComTouch_;
		public static Image imgBodyBoat;
		public static Image imgBodyFish;
		public static Image imgDataIcon;
		public static Image imgDestruct;
		public static Image imgFire;
		public static Image imgFuki;
		public static Image imgFuki2;
		public static Image imgGariben;
		public static Image imgHeart;
		public static Image imgInterface;
		public static Image imgInterface2;
		public static Image imgItem;
		public static Image imgKirakira;
		public static Image imgKouzi;
		public static Image imgNum;
		public static Image imgYorokobi;
		public static Image imgFence;
		public static Image imgFloorEdge;
		public static Image imgSeason;
		public static Image imgSeasonB;
		public static Image imgOff;

		public GameForm() : base(1)
		{
		}

		/// <summary>
		/// Rounds f of each angle times 100, so every entry lies between -100 and 100.
		/// </summary>
		private static int[] Table(Func<double, double> f)
		{
			int[] t = new int[240];
			for (int i = 0; i < t.Length; i++)
			{
				t[i] = (int)Math.Round(f(i * 1.5 * Math.PI / 180) * 100);
			}
			return t;
		}

		/// <summary>
		/// Builds a jagged array of n rows, each a separate zeroed int[m]. With m = 0, as for
		/// BillHuman, every row is empty, and indexing into it fails until a longer row is put in
		/// its place.
		/// </summary>
		private static int[][] New2(int n, int m)
		{
			int[][] a = new int[n][];
			for (int i = 0; i < n; i++)
			{
				a[i] = new int[m];
			}
			return a;
		}

		/// <summary>
		/// Every entry starts at v. NewGamePara uses -1 for link fields such as HumanHome and
		/// HumanBill, because a zeroed array would read as a link to entry 0.
		/// </summary>
		private static int[] Fill(int n, int v)
		{
			int[] a = new int[n];
			Array.Fill(a, v);
			return a;
		}

		/// <summary>
		/// A fresh school: every state array anew, counts 0, starting funds and an empty map.
		/// Called at boot and for a new game.
		/// </summary>
		public static void NewGamePara()
		{
			// マップ
			MapData = New2(MapMaxX, MapMaxY);
			MapIndex = New2(MapMaxX, MapMaxY);
			MapTakasa = New2(MapMaxX, MapMaxY);
			MapX = 0;
			MapY = 0;
			MapDrawFlag = 0;
			MapFieldIndex = 0;
			// With a 40 × 30 map, the pointer starts at (150, 525) and the camera at (30, 405),
			// which centers the 240 × 240 view on the pointer. PointX and PointY start at the
			// middle cell (20, 15).
			PointerX = (MapMaxX - MapMaxY) * 15;
			PointerY = (MapMaxX + MapMaxY) * 15 / 2;
			CameraX = PointerX - GameWidth / 2;
			CameraY = PointerY - GameHeight / 2;
			PointX = MapMaxX / 2;
			PointY = MapMaxY / 2;
			PointerMode = 0;
			PointerTime = 0;
			// -1 means nothing is pointed at, since 0 is a valid first entry.
			PointerIndex = -1;
			PointerBill = -1;
			PointerHuman = -1;
			HosokuTime = 0;
			ObjecEnabled = new int[ObjecMax];
			ObjecX = new int[ObjecMax];
			ObjecY = new int[ObjecMax];
			ObjecWX = new int[ObjecMax];
			ObjecWY = new int[ObjecMax];
			ObjecSY = new int[ObjecMax];
			ObjecIndex = 0;

			// 施設
			BillEnabled = new int[BillMax];
			BillKentiku = new int[BillMax];
			BillPointX = new int[BillMax];
			BillPointY = new int[BillMax];
			BillClass = new int[BillMax];
			BillBukatu = new int[BillMax];
			BillInMax = new int[BillMax];
			BillInNow = new int[BillMax];
			BillHuman = New2(BillMax, 0);
			BillGoBack = New2(BillMax, 2);
			BillRaikyaku = new int[BillMax];
			BillSeichoMax = new int[BillMax];
			BillSeichoNow = new int[BillMax];
			BillSenmon = New2(BillMax, SenmonMax);
			BillPlantKakoIndex = New2(BillMax, 5);
			BillPlantKakoNedan = New2(BillMax, 5);
			BillPlantMost = new int[BillMax];
			BillPlantNedan = new int[BillMax];
			BillPlantTime = new int[BillMax];
			BillDayTeacher = new int[BillMax];
			BillMast = new int[BillMax];
			BillPlusObjecMax = new int[BillMax];
			BillWaitMax = new int[BillMax];
			BillIndex = 0;
			KentikuEnabled = new int[KentikuMax];
			KentikuLevel = new int[KentikuMax];
			KentikuRaikyaku = new int[KentikuMax];
			// These three are indexed by a facility's point id rather than its type, which is why
			// they have PointIdMax entries.
			KentikuPointMax = new int[PointIdMax];
			KaishaPListMax = new int[PointIdMax];
			KentikuIndex = 0;
			KentikuStep = 0;
			KentikuHanten = 0;
			PlantEnabled = new int[PlantMax];
			SenmonEnabled = new int[SenmonMax];
			SenmonPointList = new int[PointIdMax];
			SenmonList = new int[SenmonMax];
			SenmonListMax = 0;

			// 人物
			HumanEnabled = new int[HumanMax];
			HumanZyumin = new int[HumanMax];
			HumanSyurui = new int[HumanMax];
			HumanFace = new int[HumanMax];
			HumanClass = new int[HumanMax];
			HumanBukatu = new int[HumanMax];
			HumanDream = new int[HumanMax];
			HumanGokakuDream = new int[HumanMax];
			HumanStatus = new int[HumanMax];
			HumanHome = Fill(HumanMax, -1);
			HumanKigae = new int[HumanMax];
			HumanData = New2(HumanMax, 5);
			HumanPlusPara = New2(HumanMax, 5);
			HumanFriend = New2(HumanMax, HumanMax);
			HumanFriendMax = new int[HumanMax];
			HumanSisterDay = new int[HumanMax];
			HumanFireNow = new int[HumanMax];
			HumanFish = new int[HumanMax];
			HumanAnime = new int[HumanMax];
			HumanX = new int[HumanMax];
			HumanY = new int[HumanMax];
			HumanObjec = new int[HumanMax];
			HumanBill = Fill(HumanMax, -1);
			HumanMode = new int[HumanMax];
			HumanTime = new int[HumanMax];
			HumanActionTime = new int[HumanMax];
			HumanStop = new int[HumanMax];
			HumanNarabuNon = new int[HumanMax];
			HumanGoMeet = Fill(HumanMax, -1);
			HumanGoTime = new int[HumanMax];
			HumanMeetHost = new int[HumanMax];
			HumanPMax = new int[HumanMax];
			HumanPNow = new int[HumanMax];
			HumanPX = New2(HumanMax, RouteMax);
			HumanPY = New2(HumanMax, RouteMax);
			MeetHumanMax = new int[MeetMax];
			MeetHumanMaxList = New2(MeetMax, MeetMemberMax);
			HumanIndex = 0;
			HumanRange = 0;
			FriendList = new int[HumanMax];
			FriendListMax = 0;
			SeitoList = new int[HumanMax];
			SeitoListMax = 0;
			TParaHumanList = new int[HumanMax];
			TParaHumanListMax = 0;
			KokuhakuHuman = Fill(2, -1);
			KokuhakuOK = 0;

			// 住人 (生徒・教員の候補)
			ZyuminEnabled = new int[ZyuminMax];
			ZyuminName = new string[ZyuminMax];
			ZyuminFrom = new string[ZyuminMax];
			ZyuminSyurui = new int[ZyuminMax];
			ZyuminSeibetu = new int[ZyuminMax];
			ZyuminFace = new int[ZyuminMax];
			ZyuminBody = new int[ZyuminMax];
			ZyuminType = new int[ZyuminMax];
			ZyuminRank = new int[ZyuminMax];
			ZyuminKyuyo = new long[ZyuminMax];
			ZyuminZikkaDream = new int[ZyuminMax];
			ZyuminKamokuNow = New2(ZyuminMax, 5);
			ZyuminKamokuMax = New2(ZyuminMax, 5);
			ZyuminTestTen = New2(ZyuminMax, 5);
			ZyuminZenkaiZyuni = New2(ZyuminMax, 6);
			ZyuminSeikakuLevel = New2(ZyuminMax, 4);
			ZyuminIndex = 0;
			TypeEnabled = new int[TypeMax];
			TypeList = new int[TypeMax];
			TypeListMax = 0;
			TypeIndex = 0;
			DreamEnabled = new int[DreamMax];
			DreamPoint = new int[DreamMax];
			DreamOB = new int[DreamMax];
			DreamTempOB = new int[DreamMax];
			SenseiUpPoint = new int[5];
			SenseiUpMax = 0;

			// 学園
			SchoolName = "";
			// Funds are a long, like ZyuminKyuyo, so money is kept in 64 bits.
			Shikin = 5000000L;
			TimeDay = 0;
			GakuenSeason = 0;
			// -1 until a gate is set. The facility screen compares it with BillIndex to choose
			// between the two gate titles.
			GakuenBillKoumon = -1;
			SchoolStar = 1;
			SchoolHumanMax = new int[2];
			SchoolClassMax = new int[3];
			SchoolData = new int[2];
			SchoolAction = new int[3];
			SchoolCar = new int[7];
			SchoolNinki = New2(4, 2);
			NinkiHenka = New2(4, 2);
			SchoolKamokuTest = New2(5, 2);
			SchoolRank = new int[TestMax];
			SchoolSeiseki = new int[TestMax];
			SchoolKakoNinki = 0;
			SchoolCouple = 0;
			SchoolGoukeiGakka = 0;
			SchoolHakkenDream = 0;
			SchoolMakeItem = 0;
			SchoolBukatuMax = 0;
			SchoolSenmonMax = 0;
			SchoolSisetuMax = 0;
			SchoolSotugyoMax = 0;
			SchoolSeisyunMax = 0;
			SchoolSingakuPer = 0;
			SchoolZenkaiGokakuPer = 0;
			// Seven blocks of 2 × 3 counters. The outer array is made first and each block is
			// filled in the loop, because New2 builds only two levels.
			SyusiList = new int[7][][];
			for (int i = 0; i < SyusiList.Length; i++)
			{
				SyusiList[i] = New2(2, 3);
			}
			ClearMax = new int[13];
			ClearPoint = new int[13];
			ClearPointTotal = 0;
			SeifukuEnabled = New2(2, UniformMax);
			SeifukuHiyou = 0;
			SetSeifukuIndex = new int[2];
			SetNextSeifuku = new int[2];
			SetNextSeiTemp = new int[2];
			TClassList = new int[BillMax];
			TClassListMax = 0;
			SisterStarNow = new int[SisterMax];
			SisterIndex = 0;
			SisterGoIndex = -1;
			SisterGoHuman = -1;
			SisterGoDayMax = 0;
			SisterGoDayNow = 0;
			SisterGoRndm100 = 0;
			OfferEnabled = new int[OfferMax];
			OfferIndex = 0;

			// 授業・行事・課題・部活・アイテム・研究
			ZyugyoEnabled = new int[ZyugyoMax];
			ZyugyoKaisai = new int[ZyugyoMax];
			ZyugyoUpKenkyu = new int[3];
			ZyugyoUpTime = new int[3];
			ZyugyoIndex = 0;
			ZyugyoZenkaiKamoku = 0;
			ZyugyoZikkoHuman = -1;
			ZyugyoZikkoIndex = -1;
			GyouziIndex = 0;
			KadaiEnabled = new int[KadaiMax];
			KadaiLevelNow = new int[KadaiMax];
			KadaiIndex = 0;
			KadaiSuccessOK = 0;
			BukatuEnabled = new int[BukatuMax];
			BukatuMaxChart = new int[BukatuMax];
			BukatuIndex = 0;
			ItemEnabled = new int[ItemMax];
			ItemHave = new int[ItemMax];
			ItemList = new int[ItemMax];
			ItemListMax = 0;
			ItemIndex = 0;
			ItemHuman = -1;
			ItemKokuhakuHuman = -1;
			ItemKoukaFuki = 0;
			ItemMakeIndex = -1;
			ItemMakeNow = 0;
			ItemMakeMax = 0;
			KenkyuPoint = new int[3];
			// One slot for every facility type and every club: 64 + 5 = 69 entries.
			KenkyuListIndex = new int[KentikuMax + BukatuMax];
			KenkyuListMode = new int[KentikuMax + BukatuMax];
			KenkyuListMax = 0;
			KenkyuIndex = 0;
			KenkyuMode = 0;
			KenkyuNow = 0;
			KenkyuMax = 0;

			// 場面
			HumanSceneX = new int[HumanMax];
			HumanSceneY = new int[HumanMax];
			HumanScenePX = new int[HumanMax];
			HumanScenePY = new int[HumanMax];
			HumanSceneHuman = new int[HumanMax];
			HumanSceneFaceG = new int[HumanMax];
			HumanSceneBodyG = new int[HumanMax];
			HumanSceneAnime = new int[HumanMax];
			HumanSceneWalk = new int[HumanMax];
			HumanSceneMode = new int[HumanMax];
			HumanSceneTime = new int[HumanMax];
			HumanSceneSpeed = new int[HumanMax];
			HumanSceneDegree = new int[HumanMax];
			HumanSceneDirecAnime = new int[HumanMax];
			HumanSceneSpot = Fill(HumanMax, -1);
			HumanSceneFukiIndex = new int[HumanMax];
			HumanSceneFukiMode = new int[HumanMax];
			HumanSceneFukiPlus = new int[HumanMax];
			HumanSceneFukiTime = new int[HumanMax];
			HumanSceneFukiY = new int[HumanMax];
			HumanSceneHeartTime = new int[HumanMax];
			HumanSceneUpTime = New2(HumanMax, 5);
			HumanSceneMax = 0;
			SceneSpot = Fill(5, -1);
			SceneMode = 0;
			SceneTime = 0;
			SceneCount = 0;
			SceneStringMode = 0;
			SceneStringTime = 0;

			// イベント・会話
			EventCall = new int[64];
			EventMonthCall = new int[12];
			HelpTalk = new int[16];
			EventNextShikin = 0;
			EventNextShikinMode = 0;
			KaiwaLine = new string[KaiwaLineMax];
			KaiwaMax = 0;
			KaiwaPage = 0;
			KaiwaTime = 0;
			KaiwaNextAction = 0;
			KaiwaNextShikin = 0;
			KaiwaNextShikinMode = 0;
			KaiwaNextKenkyu = 0;
			KaiwaNextKenkyuMode = 0;
			KaiwaNextNews = 0;
			PanX = new int[PanMax];
			PanY = new int[PanMax];
			PanMoveY = new int[PanMax];
			PanOK = new int[PanMax];

			// 画面の状態
			ModeMenu = 0;
			ModeForm = 0;
			ModeFormBack = 0;
			ModeFormZenkai = -1;
			ModeCaption = 0;
			FormX = 0;
			FormY = 0;
			FormTime = 0;
			StatusX = 0;
			StatusY = 0;
			// List and TList get ZyuminMax slots. The list screen reads List only below ListMax.
			List = new int[ZyuminMax];
			ListMax = 0;
			TList = new int[ZyuminMax];
			TListMax = 0;
			CallList = new int[HumanMax];
			CallListMax = 0;
			MessageTime = new int[4];
			MenuNew = new int[6];
			MenuTime = new int[2];
			MenuZenkaiY = new int[6];
			SoundBGM = 0;
			SoundNextBGM = 0;

			// These run last, after every array and counter above has been replaced, so nothing
			// they set is overwritten by the resets above.
			NewBuild();
			NewSchool();
			NewPeople();
			NewActivity();
			NewLists();
			NewEvents();
		}
	}
}
