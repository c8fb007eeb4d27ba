/*
 * Advances a scripted background scene by one step each time RunScene is called, working only on
 * counters and parallel arrays held on GameForm. On the first call of a scene, when SceneTime
 * reaches 1, it picks walkers for the current SceneMode. For each walker it fills the HumanScene*
 * arrays with a person index, a start point, a target point and the graphics, and it sets the
 * caption. Every call then moves each walker through a per-scene state machine keyed on
 * HumanSceneMode and HumanSceneTime. Balloons count down, and each walker either snaps onto its
 * target and runs that scene's arrival step, or takes a step toward the target. After the walkers
 * it counts those still on screen and sets FormUnload when the scene is over. While a lesson or
 * homework runs, it also applies timed stat gains and reaction balloons. Positions are compared
 * after dividing by 10, so stored coordinates are ten times the units used in those checks.
 */
namespace form
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// 背景画面シーンクラス
	/// </summary>
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// 背景シーンの計算を行います
		/// </summary>
		public void RunScene()
		{
			// a is reused all through as the walker index and as scratch in the setup blocks; b
			// and c hold random draws, seat searches and subject indexes.
			int a;
			int b;
			int c;
			// d is cleared for each walker and set to 1 by a scene that has already chosen this
			// call's walk frame, so the movement step leaves HumanSceneAnime alone.
			int d = 0;

			// テキスト移動量
			this.textXValue = 0;

			// シーン時間
			GameForm.SceneTime++;

			// シーンタイマー
			if (GameForm.SceneTimeNow > 0)
			{
				// SceneTimeNow only advances once something has set it above 0; at 0 it stays
				// frozen, which keeps the timed end checks and the stat-up schedule idle.
				GameForm.SceneTimeNow++;
			}

			// ----------------------------
			// 最初の計算
			// ----------------------------
			if (GameForm.SceneTime == 1)
			{
				// 対象市民
				GameForm.TListMax = 0;
				// Collects every enabled person of type 0 into TList. TList is shared scratch: the
				// assembly, club and lunch blocks below, and the exam scoring later, clear it and
				// refill it.
				for (a = 0; a < GameForm.HumanMax; a++)
				{
					if (GameForm.HumanEnabled[a] > 0)
					{
						if (GameForm.HumanSyurui[a] == 0)
						{
							GameForm.TList[GameForm.TListMax++] = a;
						}
					}
				}

				// -------------------------
				// 新年度.入学式
				// -------------------------
				if (GameForm.SceneMode == 1)
				{
					// 暗転
					GameForm.SceneStringTime = -1;
					// A caption time of -1 is never touched by the countdown further down, which
					// only runs above 0, so the caption stays up until a walker event sets a
					// positive time.
					GameForm.SceneStringMode = 0;
					GameForm.SetSceneStringMemo("新入生の入場です");

					// 上余白なし
					this.textYValue = 0;

					// 生徒数
					GameForm.HumanSceneMax = GameForm.ListMax;

					// 生徒設定
					for (a = 0; a < GameForm.HumanSceneMax; a++)
					{
						// 歩行者の初期値
						GameForm.HumanSceneX[a] = (-a) * 80 * 10;
						// Walkers queue to the left in steps of 800 and all head for X 2500 on one
						// row. Walker 0 starts at X 0 and walker 3 at -2400, so they enter one
						// after another.
						GameForm.HumanSceneY[a] = 1340;
						GameForm.HumanScenePX[a] = 2500;
						GameForm.HumanScenePY[a] = 1340;
						// HumanSceneHuman maps a scene slot back to a person index; the face and
						// body graphics come from that person's HumanZyumin entry.
						GameForm.HumanSceneHuman[a] = GameForm.List[a];
						GameForm.HumanSceneFaceG[a] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[a]]];
						GameForm.HumanSceneBodyG[a] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[a]]];
						// The walk counter starts at a random phase, so neighbouring walkers do
						// not step in unison.
						GameForm.HumanSceneWalk[a] = GameForm.Rndm(16);
					}
				}

				// -------------------------
				// 新年度.始業式
				// -------------------------
				if (GameForm.SceneMode == 2)
				{
				}

				// -------------------------
				// 新年度.卒業式
				// -------------------------
				if (GameForm.SceneMode == 4)
				{
					// 暗転
					GameForm.SceneStringTime = -1;
					GameForm.SceneStringMode = 0;
					GameForm.SetSceneStringMemo("卒業生の退場です");

					// 生徒数
					GameForm.HumanSceneMax = GameForm.ListMax;

					// 生徒設定
					for (a = 0; a < GameForm.HumanSceneMax; a++)
					{
						// 歩行者の初期値
						GameForm.HumanSceneX[a] = (240 + a * 100) * 10;
						// Graduates start to the right, 1000 apart, and walk left toward X -300:
						// walker 0 at 2400, walker 1 at 3400.
						GameForm.HumanSceneY[a] = 1340;
						GameForm.HumanScenePX[a] = -300;
						GameForm.HumanScenePY[a] = 1340;
						GameForm.HumanSceneHuman[a] = GameForm.List[a];
						GameForm.HumanSceneFaceG[a] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[a]]];
						GameForm.HumanSceneBodyG[a] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[a]]];
						GameForm.HumanSceneWalk[a] = GameForm.Rndm(16);
					}
				}

				// -------------------------
				// 全体朝会
				// -------------------------
				if (GameForm.SceneMode == 5 || GameForm.SceneMode == 6)
				{
					// 生徒数
					GameForm.HumanSceneMax = 0;

					// 校長
					GameForm.HumanSceneX[GameForm.HumanSceneMax] = 400;
					GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1420;
					// The target equals the start position, so the arrival check snaps this walker
					// in place on every call and it never walks.
					GameForm.HumanScenePX[GameForm.HumanSceneMax] = GameForm.HumanSceneX[GameForm.HumanSceneMax];
					GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];

					// 校長対象
					GameForm.TListMax = 0;
					for (a = 0; a < GameForm.HumanMax; a++)
					{
						if (GameForm.HumanEnabled[a] > 0)
						{
							if (GameForm.HumanSyurui[a] == 1)
							{
								GameForm.TList[GameForm.TListMax++] = a;
							}
						}
					}
					// Slot 0 is one enabled person of type 1 picked at random from the freshly
					// rebuilt TList; with Walk 0 and its target on itself, it stands still.
					GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = GameForm.TList[GameForm.Rndm(GameForm.TListMax)];
					GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = 0;
					GameForm.HumanSceneMax++;

					// Walks the slots of the current BillIndex entry. It adds a standing walker
					// for each filled slot whose person has HumanSisterDay 0 and HumanData[...][1]
					// equal to 0.
					for (a = 0; a < GameForm.BillInMax[GameForm.BillIndex]; a++)
					{
						if (GameForm.BillHuman[GameForm.BillIndex][a] >= 0)
						{
							if (GameForm.HumanSisterDay[GameForm.BillHuman[GameForm.BillIndex][a]] == 0)
							{
								if (GameForm.HumanData[GameForm.BillHuman[GameForm.BillIndex][a]][1] == 0)
								{
									// 教師
									GameForm.HumanSceneX[GameForm.HumanSceneMax] = (86 + 35 * a) * 10;
									GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1430;
									GameForm.HumanScenePX[GameForm.HumanSceneMax] = GameForm.HumanSceneX[GameForm.HumanSceneMax];
									GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];
									GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = GameForm.BillHuman[GameForm.BillIndex][a];
									GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
									GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
									GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = GameForm.Rndm(10);
									GameForm.HumanSceneMax++;
								}
							}
						}
					}
				}

				// -------------------------
				// クラブ活動
				// -------------------------
				if (GameForm.SceneMode == 7)
				{
					// 生徒数
					GameForm.HumanSceneMax = 0;

					// 境川
					GameForm.HumanSceneX[GameForm.HumanSceneMax] = 400;
					// Club activities use the same standing type-1 person in slot 0 as the
					// assemblies, then add the HumanIndex person as slot 1.
					GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1420;
					GameForm.HumanScenePX[GameForm.HumanSceneMax] = GameForm.HumanSceneX[GameForm.HumanSceneMax];
					GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];

					// ダミー
					GameForm.TListMax = 0;
					for (a = 0; a < GameForm.HumanMax; a++)
					{
						if (GameForm.HumanEnabled[a] > 0)
						{
							if (GameForm.HumanSyurui[a] == 1)
							{
								GameForm.TList[GameForm.TListMax++] = a;
							}
						}
					}
					GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = GameForm.TList[GameForm.Rndm(GameForm.TListMax)];
					GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = 0;
					GameForm.HumanSceneMax++;

					// 主人公
					GameForm.HumanSceneX[GameForm.HumanSceneMax] = 860;
					GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1430;
					GameForm.HumanScenePX[GameForm.HumanSceneMax] = GameForm.HumanSceneX[GameForm.HumanSceneMax];
					GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];
					// Slot 1 is whoever HumanIndex holds at this first call, standing at X 860.
					GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = GameForm.HumanIndex;
					GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = GameForm.Rndm(10);
					GameForm.HumanSceneMax++;
				}

				// -------------------------
				// 性別交代
				// -------------------------
				if (GameForm.SceneMode == 8)
				{
					// 暗転
					GameForm.SceneStringTime = -1;
					GameForm.SceneStringMode = 0;
					// Both values are passed to LT as one string joined by a tab, one part for
					// each of the <0> and <1> markers. They are read from HumanIndex and
					// OfferIndex as they stand at this first call.
					GameForm.SetSceneStringMemo(LT("<0>が|<1>に出発しました", GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanIndex]) + "\t" + LT(GameForm.OfferName[GameForm.OfferIndex])));
					this.textYValue = -6;

					// 生徒数
					GameForm.HumanSceneMax = 1;
					// Only one walker takes part: the person in HumanIndex.
					GameForm.HumanSceneHuman[0] = GameForm.HumanIndex;
					a = 0;

					// 生徒設定
					{
						// 歩行者の初期値
						GameForm.HumanSceneX[a] = 1640;
						// Start and target are the same point, so on the first pass the arrival
						// check fires at once, and the scene 8 arrival step sets the first real
						// destination.
						GameForm.HumanSceneY[a] = 1360;
						GameForm.HumanScenePX[a] = GameForm.HumanSceneX[a];
						GameForm.HumanScenePY[a] = GameForm.HumanSceneY[a];
						GameForm.HumanSceneFaceG[a] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[a]]];
						GameForm.HumanSceneBodyG[a] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[a]]];
						GameForm.HumanSceneWalk[a] = 0;
					}
				}

				// -------------------------
				// 性別交代
				// -------------------------
				if (GameForm.SceneMode == 9)
				{
					// 暗転
					GameForm.SceneStringTime = -1;
					GameForm.SceneStringMode = 0;
					GameForm.SetSceneStringMemo(LT("<0>が|<1>から帰還", GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanIndex]) + "\t" + LT(GameForm.OfferName[GameForm.OfferIndex])));
					this.textYValue = -6;

					// 生徒数
					GameForm.HumanSceneMax = 1;
					GameForm.HumanSceneHuman[0] = GameForm.HumanIndex;
					a = 0;

					// 生徒設定
					{
						// 歩行者の初期値
						GameForm.HumanSceneX[a] = (-200);
						// Starts off to the left at X -200. As in scene 8, the target equals the
						// start, so the arrival logic begins the route.
						GameForm.HumanSceneY[a] = 1390;
						GameForm.HumanScenePX[a] = GameForm.HumanSceneX[a];
						GameForm.HumanScenePY[a] = GameForm.HumanSceneY[a];
						GameForm.HumanSceneFaceG[a] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[a]]];
						GameForm.HumanSceneBodyG[a] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[a]]];
						GameForm.HumanSceneWalk[a] = 0;
					}
				}

				// -------------------------
				// 進学・就職
				// -------------------------
				if (GameForm.SceneMode == 10)
				{
					// 生徒数
					GameForm.HumanSceneMax = 0;
					// Collects enabled type-0 people with HumanSisterDay 0 and a positive
					// HumanStatus, in person order.
					for (a = 0; a < GameForm.HumanMax; a++)
					{
						if (GameForm.HumanEnabled[a] > 0)
						{
							if (GameForm.HumanSyurui[a] == 0)
							{
								if (GameForm.HumanSisterDay[a] == 0)
								{
									if (GameForm.HumanStatus[a] > 0)
									{
										// 歩行者の初期値
										GameForm.HumanSceneX[GameForm.HumanSceneMax] = (-GameForm.HumanSceneMax) * 50 * 10;
										// The row Y depends on SceneGraph; graphs other than 7, 9,
										// 11, 12 and 15 use 1340. Start X is -500 for each walker
										// already added, so the third walker starts at -1000.
										if (GameForm.SceneGraph == 7)
										{
											GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1300;
										}
										else if (GameForm.SceneGraph == 9)
										{
											GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1400;
										}
										else if (GameForm.SceneGraph == 11)
										{
											GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1280;
										}
										else if (GameForm.SceneGraph == 15)
										{
											GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1380;
										}
										else if (GameForm.SceneGraph == 12)
										{
											GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1440;
										}
										else
										{
											GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1340;
										}
										GameForm.HumanScenePX[GameForm.HumanSceneMax] = 2500;
										GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];
										// The person index a is stored directly, since this list
										// is built from the person table rather than from List.
										GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = a;
										GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
										GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
										GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = GameForm.Rndm(16);
										GameForm.HumanSceneMax++;
									}
								}
							}
						}
					}
				}

				// -------------------------
				// 進路結果
				// -------------------------
				if (GameForm.SceneMode == 11)
				{
					// 暗転
					GameForm.SceneStringTime = -1;
					GameForm.SceneStringMode = 0;
					GameForm.SetSceneStringMemo("就職進学試験の結果");
					this.textYValue = -6;

					// 生徒数
					GameForm.HumanSceneMax = 0;
					for (a = 0; a < GameForm.HumanMax; a++)
					{
						if (GameForm.HumanEnabled[a] > 0)
						{
							if (GameForm.HumanSyurui[a] == 0)
							{
								// Only rows where HumanClass / 10 + 1 equals 3 take part.
								// The division is integer division.
								if (GameForm.HumanClass[a] / 10 + 1 == 3)
								{
									// 歩行者の初期値
									GameForm.HumanSceneX[GameForm.HumanSceneMax] = (-GameForm.HumanSceneMax) * 225 * 10;
									// HumanClass 25 gives 25 / 10 + 1 = 3 and qualifies; 30 gives
									// 4 and does not. Walkers here are 2250 apart, so the second
									// one starts at -2250.
									GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1380;
									GameForm.HumanScenePX[GameForm.HumanSceneMax] = 2500;
									GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];
									GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = a;
									GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
									GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
									GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = GameForm.Rndm(16);
									GameForm.HumanSceneMax++;
								}
							}
						}
					}
				}

				// -------------------------
				// 昼食
				// -------------------------
				if (GameForm.SceneMode == 12)
				{
					// 生徒数
					GameForm.HumanSceneMax = 0;

					// 境川
					GameForm.HumanSceneX[GameForm.HumanSceneMax] = 400;
					// Lunch sets up the same pair as club activities: a random type-1 person
					// standing at 400 and the HumanIndex person at 860.
					GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1420;
					GameForm.HumanScenePX[GameForm.HumanSceneMax] = GameForm.HumanSceneX[GameForm.HumanSceneMax];
					GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];

					// ダミー
					GameForm.TListMax = 0;
					for (a = 0; a < GameForm.HumanMax; a++)
					{
						if (GameForm.HumanEnabled[a] > 0)
						{
							if (GameForm.HumanSyurui[a] == 1)
							{
								GameForm.TList[GameForm.TListMax++] = a;
							}
						}
					}
					GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = GameForm.TList[GameForm.Rndm(GameForm.TListMax)];
					GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = 0;
					GameForm.HumanSceneMax++;

					// 主人公
					GameForm.HumanSceneX[GameForm.HumanSceneMax] = 860;
					GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1430;
					GameForm.HumanScenePX[GameForm.HumanSceneMax] = GameForm.HumanSceneX[GameForm.HumanSceneMax];
					GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];
					GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = GameForm.HumanIndex;
					GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = GameForm.Rndm(10);
					GameForm.HumanSceneMax++;
				}

				// -------------------------
				// 告白結果
				// -------------------------
				if (GameForm.SceneMode == 18)
				{
					// 暗転
					GameForm.SceneStringTime = 0;

					// 生徒数
					GameForm.HumanSceneMode[GameForm.HumanSceneMax] = 0;
					// HumanSceneMax is not reset here, so the confessor takes the slot after the
					// current count and the other person the slot after that. Mode 0 lets the
					// walker loop start the confessor at mode 1.
					GameForm.HumanSceneX[GameForm.HumanSceneMax] = 0;
					GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1430;
					GameForm.HumanScenePX[GameForm.HumanSceneMax] = GameForm.HumanSceneX[GameForm.HumanSceneMax];
					GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];
					GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = GameForm.KokuhakuHuman[0];
					GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = GameForm.Rndm(10);
					GameForm.HumanSceneMax++;
					// The second person starts in mode 50, which has no handler of its own. It
					// waits in frame 6 until the confessor's result switches it to 51 or 55.
					GameForm.HumanSceneMode[GameForm.HumanSceneMax] = 50;
					GameForm.HumanSceneAnime[GameForm.HumanSceneMax] = 6;
					GameForm.HumanSceneX[GameForm.HumanSceneMax] = 1500;
					GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1430;
					GameForm.HumanScenePX[GameForm.HumanSceneMax] = GameForm.HumanSceneX[GameForm.HumanSceneMax];
					GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];
					GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = GameForm.KokuhakuHuman[1];
					GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
					GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = GameForm.Rndm(10);
					GameForm.HumanSceneMax++;
				}
				
				// -------------------------
				// 大会出発
				// -------------------------
				if (GameForm.SceneMode == 19)
				{
					// 暗転
					GameForm.SceneStringTime = -1;
					GameForm.SceneStringMode = 0;
					// SeitoListMax is appended as the second tab-separated part, so the head count
					// fills <1>.
					GameForm.SetSceneStringMemo(LT("<0>員 <1>人が|大会に出発しました", LT(GameForm.BukatuName[GameForm.BukatuIndex]) + "\t" + GameForm.SeitoListMax));
					this.textYValue = -6;

					// 生徒数
					GameForm.HumanSceneMax = 0;

					// 生徒設定
					for (a = 0; a < GameForm.SeitoListMax; a++)
					{
						// 歩行者の初期値
						GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = GameForm.SeitoList[a];
						// Members line up from X 1640 to the right in steps of 160. Each stands on
						// its own target, so arrival fires at once and the scene 19 route begins.
						GameForm.HumanSceneX[GameForm.HumanSceneMax] = (164 + 16 * a) * 10;
						GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1360;
						GameForm.HumanScenePX[GameForm.HumanSceneMax] = GameForm.HumanSceneX[GameForm.HumanSceneMax];
						GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];
						GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
						GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
						GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = 0;
						GameForm.HumanSceneMax++;
					}
				}

				// -------------------------
				// 大会帰還
				// -------------------------
				if (GameForm.SceneMode == 20)
				{
					// others becomes 1 if any returning member belongs to a club other than
					// BukatuIndex, and that picks the caption wording with ら.
					int others = 0;

					// 生徒数
					GameForm.HumanSceneMax = 0;

					// 生徒設定
					for (a = 0; a < GameForm.SeitoListMax; a++)
					{
						if (GameForm.BukatuIndex != GameForm.HumanBukatu[GameForm.SeitoList[a]])
						{
							others = 1;
						}

						// 歩行者の初期値
						GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = GameForm.SeitoList[a];
						// Members start off screen to the left, 160 apart: -200, -360, -520 and so
						// on.
						GameForm.HumanSceneX[GameForm.HumanSceneMax] = (-20 - 16 * a) * 10;
						GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1390;
						GameForm.HumanScenePX[GameForm.HumanSceneMax] = GameForm.HumanSceneX[GameForm.HumanSceneMax];
						GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];
						GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
						GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
						GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = 0;
						GameForm.HumanSceneMax++;
					}

					// 暗転
					GameForm.SceneStringTime = -1;
					GameForm.SceneStringMode = 0;

					if (others == 0)
					{
						string mest = LT("<0>員 <1>人が|大会から帰ってきました", LT(GameForm.BukatuName[GameForm.BukatuIndex]) + "\t" + GameForm.SeitoListMax);
						this.textYValue = -6;
						GameForm.SetSceneStringMemo(mest);
					}
					else
					{
						string mest = LT("<0>員ら <1>人が|大会から帰ってきました", LT(GameForm.BukatuName[GameForm.BukatuIndex]) + "\t" + GameForm.SeitoListMax);
						this.textYValue = -6;
						GameForm.SetSceneStringMemo(mest);
					}
				}

				// -------------------------
				// 恋人の弁当
				// -------------------------
				if (GameForm.SceneMode == 21)
				{
					// 暗転
					GameForm.SceneStringTime = -1;
					GameForm.SceneStringMode = 0;
					GameForm.SetSceneStringMemo(LT("恋人もお弁当を作って|応援に出ました|期待が持てますね!!"));
					this.textYValue = -6;
					string memo = LT("恋人もお弁当を作って|応援に出ました|期待が持てますね!!");
					// Counts '|' in the translated memo by comparing its length before and after
					// removing them. For example, "A|B|C" is 5 long and 3 after removal, a
					// difference of 2. Two separators take the larger -16 offset.
					if (memo.Length - memo.Replace('|'.ToString(), string.Empty).Length == 2)
					{
						this.textYValue = -16; // もっと上余白があります
					}

					// 生徒数
					GameForm.HumanSceneMax = 0;

					// 生徒設定
					for (a = 0; a < GameForm.SeitoListMax; a++)
					{
						// 歩行者の初期値
						GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = GameForm.SeitoList[a];
						// Members line up as in the tournament departure and follow the same route
						// to the left.
						GameForm.HumanSceneX[GameForm.HumanSceneMax] = (164 + 16 * a) * 10;
						GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1360;
						GameForm.HumanScenePX[GameForm.HumanSceneMax] = GameForm.HumanSceneX[GameForm.HumanSceneMax];
						GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];
						GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
						GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
						GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = 0;
						GameForm.HumanSceneMax++;
					}
				}

				// -------------------------
				// 転校生
				// -------------------------
				if (GameForm.SceneMode == 22)
				{
					// 生徒数
					GameForm.HumanSceneMax = 0;

					// 生徒設定
					for (a = 0; a < 1; a++)
					{
						// 歩行者の初期値
						GameForm.HumanSceneHuman[GameForm.HumanSceneMax] = GameForm.HumanIndex;
						// A single transfer student from HumanIndex starts at -200, like the
						// tournament return.
						GameForm.HumanSceneX[GameForm.HumanSceneMax] = (-20 - 16 * a) * 10;
						GameForm.HumanSceneY[GameForm.HumanSceneMax] = 1390;
						GameForm.HumanScenePX[GameForm.HumanSceneMax] = GameForm.HumanSceneX[GameForm.HumanSceneMax];
						GameForm.HumanScenePY[GameForm.HumanSceneMax] = GameForm.HumanSceneY[GameForm.HumanSceneMax];
						GameForm.HumanSceneFaceG[GameForm.HumanSceneMax] = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
						GameForm.HumanSceneBodyG[GameForm.HumanSceneMax] = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanSceneHuman[GameForm.HumanSceneMax]]];
						GameForm.HumanSceneWalk[GameForm.HumanSceneMax] = 0;
						GameForm.HumanSceneMax++;
					}

					// 暗転
					GameForm.SceneStringTime = -1;
					GameForm.SceneStringMode = 0;
					GameForm.SetSceneStringMemo(LT("転校生がやってきました"));
				}
			}

			// 暗転タイマー
			if (GameForm.SceneStringTime > 0)
			{
				// Counts the caption time down to 0; -1 and 0 are left as they are.
				GameForm.SceneStringTime--;
			}

			// ----------------------------
			// シーン
			// ----------------------------
			for (a = 0; a < GameForm.HumanSceneMax; a++)
			{
				// d starts at 0 for each walker; the exam and result scenes set it after choosing
				// a walk frame.
				d = 0;

				// 経過時間
				if (GameForm.HumanSceneMode[a] == 0)
				{
					// A walker in mode 0 is restarted at mode 1 with time 0, and the increment
					// below makes its first seen time 1. Scene 2 relies on this to retry a seat
					// after sending a walker back to mode 0.
					GameForm.HumanSceneMode[a] = 1;
					GameForm.HumanSceneTime[a] = 0;
				}

				// タイマー
				if (GameForm.HumanSceneHeartTime[a] > 0)
				{
					// Heart time runs from 1 up to 50 and is cleared when it passes 50; at 0 it
					// stays off until a scene sets it to 1 again.
					GameForm.HumanSceneHeartTime[a]++;
					if (GameForm.HumanSceneHeartTime[a] > 50)
					{
						GameForm.HumanSceneHeartTime[a] = 0;
					}
				}
				// Walker time counts calls since its last mode change. Most timed steps below
				// compare it for equality, so each fires once.
				GameForm.HumanSceneTime[a]++;

				// 入学式
				if (GameForm.SceneMode == 1)
				{
					// 式場入場
					if (GameForm.HumanSceneMode[a] == 1 && GameForm.HumanSceneX[a] / 10 >= 90)
					{
						// 吹き出し
						GameForm.HumanSceneMode[a] = 2;
						// The crossing at X 900 fires once per walker, because the mode becomes 2.
						// One of four balloons is drawn.
						b = GameForm.Rndm(4);
						if (b == 0)
						{
							GameForm.HumanSceneFukiIndex[a] = 40; // わくわく
						}
						else if (b == 1)
						{
							GameForm.HumanSceneFukiIndex[a] = 13; // がんばる
						}
						else if (b == 2)
						{
							GameForm.HumanSceneFukiIndex[a] = 30; // わくわく
						}
						else if (b == 3)
						{
							GameForm.HumanSceneFukiIndex[a] = 32; // わくわく
						}
						GameForm.HumanSceneFukiMode[a] = 0;
						GameForm.HumanSceneFukiTime[a] = 30;
						GameForm.SceneStringMode = 1;
						// The caption switches to mode 1 for 30 calls. HumanIndex then takes this
						// walker's person, so it holds the last walker to cross.
						GameForm.SceneStringTime = 30;

						// 生徒を退避
						GameForm.HumanIndex = GameForm.HumanSceneHuman[a];
					}
				}

				// 始業式
				if (GameForm.SceneMode == 2)
				{
					// 式場移動
					if (GameForm.HumanSceneMode[a] == 1 && GameForm.HumanSceneTime[a] == 1)
					{
						// 場所を入れる
						c = -1;
						// Looks for a free seat among five. The loop does not stop at the first
						// one, so the highest free seat wins: with seats 1 and 3 free, c ends at
						// 3.
						for (b = 0; b < 5; b++)
						{
							if (GameForm.SceneSpot[b] == -1)
							{
								c = b;
							}
						}
						if (c >= 0 && c <= 4)
						{
							// The seat records the walker slot and the walker records the seat.
							// Seat c stands at (90 + 24c) * 10, so seat 3 is at X 1620 on row
							// 1400.
							GameForm.SceneSpot[c] = a;
							GameForm.HumanSceneSpot[a] = c;
							GameForm.HumanScenePX[a] = (90 + 24 * c) * 10;
							GameForm.HumanScenePY[a] = 1400;
						}
						else
						{
							// With every seat taken, the walker heads for a random point, X from
							// 500 and Y from 1480 upward, and keeps seat -1.
							GameForm.HumanSceneSpot[a] = -1;
							GameForm.HumanScenePX[a] = (50 + GameForm.Rndm(120)) * 10;
							GameForm.HumanScenePY[a] = (148 + GameForm.Rndm(11)) * 10;
						}
					}

					// 演説者は演説
					if (GameForm.HumanSceneMode[a] == 2)
					{
						// 吹き出し
						if (GameForm.HumanSceneTime[a] == 10)
						{
							// Only a seated walker speaks, and only when no walker in the scene
							// has a balloon counting down.
							if (GameForm.HumanSceneSpot[a] >= 0)
							{
								c = 0;
								// c works only as a flag here, since the loop breaks at the first
								// balloon found.
								for (b = 0; b < GameForm.HumanSceneMax; b++)
								{
									if (GameForm.HumanSceneFukiTime[b] > 0)
									{
										c++;
										break;
									}
								}
								if (c == 0)
								{
									GameForm.HumanSceneFukiIndex[a] = 57 + GameForm.Rndm(3);
									GameForm.HumanSceneFukiMode[a] = 0;
									GameForm.HumanSceneFukiTime[a] = 30;
								}
							}
						}

						// 演説
						if (GameForm.HumanSceneTime[a] == 30)
						{
							// グループを開ける
							if (GameForm.HumanSceneSpot[a] >= 0)
							{
								// At time 30 a seated speaker frees its seat and walks to (2500,
								// 1580) in mode 10. An unseated walker drops to mode 0, is
								// restarted on the next call and tries for a seat again at time 1.
								GameForm.SceneSpot[GameForm.HumanSceneSpot[a]] = -1;
								GameForm.HumanSceneSpot[a] = -1;
								GameForm.HumanScenePX[a] = 2500;
								GameForm.HumanScenePY[a] = 1580;
								GameForm.HumanSceneMode[a] = 10;
								GameForm.HumanSceneTime[a] = 0;
							}
							else
							{
								GameForm.HumanSceneMode[a] = 0;
								GameForm.HumanSceneTime[a] = 0;
							}
						}
					}
				}

				// 卒業式
				if (GameForm.SceneMode == 4)
				{
					// 式場退場
					GameForm.HumanSceneDirecAnime[a] = 4;
					// Facing 4 and speed 6 are set on every call, because the movement step resets
					// speed to 8 and facing to 0 after each move.
					GameForm.HumanSceneSpeed[a] = 6; // 早足

					// 式場入場
					if (GameForm.HumanSceneMode[a] == 1 && GameForm.HumanSceneX[a] / 10 <= 180)
					{
						// 吹き出し
						GameForm.HumanSceneMode[a] = 2;
						// Crossing X 1800 leftward sets mode 2 once. The balloon lasts 60 calls
						// and caption mode 2 lasts 44.
						b = GameForm.Rndm(4);
						if (b == 0)
						{
							GameForm.HumanSceneFukiIndex[a] = 11; // がんばる
						}
						else if (b == 1)
						{
							GameForm.HumanSceneFukiIndex[a] = 26; // がんばる
						}
						else if (b == 2)
						{
							GameForm.HumanSceneFukiIndex[a] = 99; // がんばる
						}
						else if (b == 3)
						{
							GameForm.HumanSceneFukiIndex[a] = 100; // がんばる
						}
						GameForm.HumanSceneFukiMode[a] = 0;
						GameForm.HumanSceneFukiTime[a] = 60;
						GameForm.SceneStringMode = 2;
						GameForm.SceneStringTime = 44;

						// 生徒を退避
						GameForm.HumanIndex = GameForm.HumanSceneHuman[a];
					}
				}

				// 全体朝会
				if (GameForm.SceneMode == 5)
				{
					// 校長
					if (GameForm.HumanSyurui[GameForm.HumanSceneHuman[a]] == 0)
					{
						// Type-0 walkers get frame 6 and everyone else frame 3, set again on each
						// call.
						GameForm.HumanSceneAnime[a] = 6;
					}
					else
					{
						GameForm.HumanSceneAnime[a] = 3;
					}
				}

				// 全体朝会
				if (GameForm.SceneMode == 6)
				{
					// 教師
					if (GameForm.HumanSyurui[GameForm.HumanSceneHuman[a]] == 0)
					{
						// The walk counter steps once per call, and / 5 % 4 gives a 20-call cycle:
						// counts 0 to 4 show frame 6, 5 to 9 frame 30, 10 to 14 frame 6, and 15 to
						// 19 frame 31.
						GameForm.HumanSceneWalk[a]++;
						// Once SceneTimeNow reaches SceneTimeMax, the walker stops at the next
						// frame-6 phase by moving to mode 2, which holds frame 6.
						if (GameForm.SceneTimeNow >= GameForm.SceneTimeMax && GameForm.HumanSceneWalk[a] / 5 % 4 == 0 && GameForm.HumanSceneMode[a] == 1)
						{
							// 吹き出し
							GameForm.HumanSceneMode[a] = 2;
						}
						if (GameForm.HumanSceneMode[a] == 1)
						{
							if (GameForm.HumanSceneWalk[a] / 5 % 4 == 0)
							{
								GameForm.HumanSceneAnime[a] = 6;
							}
							else if (GameForm.HumanSceneWalk[a] / 5 % 4 == 1)
							{
								GameForm.HumanSceneAnime[a] = 30;
							}
							else if (GameForm.HumanSceneWalk[a] / 5 % 4 == 2)
							{
								GameForm.HumanSceneAnime[a] = 6;
							}
							else if (GameForm.HumanSceneWalk[a] / 5 % 4 == 3)
							{
								GameForm.HumanSceneAnime[a] = 31;
							}
						}
						else if (GameForm.HumanSceneMode[a] == 2)
						{
							GameForm.HumanSceneAnime[a] = 6;
						}
					}
					else
					{
						GameForm.HumanSceneAnime[a] = 3;
					}
				}

				// クラブ活動
				if (GameForm.SceneMode == 7)
				{
					// 校長
					if (GameForm.HumanSyurui[GameForm.HumanSceneHuman[a]] == 0)
					{
						GameForm.HumanSceneAnime[a] = 6;
					}
					else
					{
						GameForm.HumanSceneAnime[a] = 3;
					}
				}

				// 性別交代
				if (GameForm.SceneMode == 8)
				{
					// 都市から出発
					GameForm.HumanSceneSpeed[a] = 6; // 早足
					// Scene 8 walkers walk fast with facing 4 on every call; scene 9 uses facing
					// 3.
					GameForm.HumanSceneDirecAnime[a] = 4;
				}

				// 性別交代
				if (GameForm.SceneMode == 9)
				{
					// 都市から出発
					GameForm.HumanSceneSpeed[a] = 6; // 早足
					GameForm.HumanSceneDirecAnime[a] = 3;
				}

				// 進学・就職
				if (GameForm.SceneMode == 10)
				{
					// 生徒が試験会場

					// 試験会場入場
					if (GameForm.HumanSceneMode[a] == 1 && GameForm.HumanSceneX[a] / 10 >= 60)
					{
						// 吹き出し
						GameForm.HumanSceneMode[a] = 2;
						// A walker whose person has HumanKigae above 0 draws from six balloons;
						// others draw from seven, which adds balloon 59.
						if (GameForm.HumanKigae[GameForm.HumanSceneHuman[a]] > 0)
						{
							b = GameForm.Rndm(6);
							if (b == 0)
							{
								GameForm.HumanSceneFukiIndex[a] = 24; // なんでもする
							}
							else if (b == 1)
							{
								GameForm.HumanSceneFukiIndex[a] = 40; // わくわく
							}
							else if (b == 2)
							{
								GameForm.HumanSceneFukiIndex[a] = 57; // がんばる
							}
							else if (b == 3)
							{
								GameForm.HumanSceneFukiIndex[a] = 58; // がんばる
							}
							else if (b == 4)
							{
								GameForm.HumanSceneFukiIndex[a] = 82; // かわいい
							}
							else if (b == 5)
							{
								GameForm.HumanSceneFukiIndex[a] = 103; // 楽しい
							}
						}
						else
						{
							b = GameForm.Rndm(7);
							if (b == 0)
							{
								GameForm.HumanSceneFukiIndex[a] = 24; // なんでもする
							}
							else if (b == 1)
							{
								GameForm.HumanSceneFukiIndex[a] = 40; // わくわく
							}
							else if (b == 2)
							{
								GameForm.HumanSceneFukiIndex[a] = 57; // がんばる
							}
							else if (b == 3)
							{
								GameForm.HumanSceneFukiIndex[a] = 58; // がんばる
							}
							else if (b == 4)
							{
								GameForm.HumanSceneFukiIndex[a] = 59; // ガッツ
							}
							else if (b == 5)
							{
								GameForm.HumanSceneFukiIndex[a] = 82; // かわいい
							}
							else if (b == 6)
							{
								GameForm.HumanSceneFukiIndex[a] = 103; // 楽しい
							}
						}
						GameForm.HumanSceneFukiMode[a] = 0;
						GameForm.HumanSceneFukiTime[a] = 50;
					}

					// 試験開始
					if (GameForm.HumanSceneMode[a] == 2 && GameForm.HumanSceneX[a] / 10 >= 130)
					{
						// The exam runs once, when X first reaches 1300, because the walker moves
						// to mode 3.
						GameForm.HumanSceneMode[a] = 3;
						int subject = 0;
						int points = 0;

						// 対象科目を増やす
						GameForm.TListMax = 0;
						for (b = 0; b < 3; b++)
						{
							// Only subjects 0 to 2 are candidates here, and only those the current
							// lesson raises.
							if (GameForm.ZyugyoKamokuUp[GameForm.ZyugyoIndex][b] > 0)
							{
								// 対象者
								GameForm.TList[GameForm.TListMax++] = b;
							}
						}
						// If no subject qualifies, points stays 0 and no points or bubble are given.
						if (GameForm.TListMax > 0)
						{
							if (GameForm.HumanKigae[GameForm.HumanSceneHuman[a]] == 0)
							{
								// 普通
								subject = GameForm.TList[GameForm.Rndm(GameForm.TListMax)];
								// Normal scoring draws a value with Rndm over the subject's rise,
								// then sets it to 0 whenever Rndm(4) gives 0 or 1.
								points = GameForm.Rndm(GameForm.ZyugyoKamokuUp[GameForm.ZyugyoIndex][subject]);
								if (GameForm.Rndm(4) <= 1)
								{
									points = 0;
								}

								// ファイアー
								if (GameForm.HumanFireNow[GameForm.HumanSceneHuman[a]] > 0)
								{
									// Fire doubles the points, with a floor of 3, and uses up 3
									// fire. For example, points = 1 becomes 2 and then 3.
									points *= 2; // 得点をファイアー倍に
									if (points < 3)
									{
										points = 3; // 最低3点
									}
									GameForm.CallHumanFireUse(GameForm.HumanSceneHuman[a], 3);
								}
							}
							else
							{
								// 奇抜
								subject = GameForm.TList[GameForm.Rndm(GameForm.TListMax)];
								// Quirky scoring: with a rise of 3, points is Rndm(6) plus 1 plus
								// Rndm(2). A Rndm(6) of 0 doubles it, and the result is at least
								// 2, or at least 6 after the fire doubling.
								points = GameForm.Rndm(GameForm.ZyugyoKamokuUp[GameForm.ZyugyoIndex][subject] * 2) + 1 + GameForm.Rndm(2);
								if (GameForm.Rndm(6) == 0)
								{
									points *= 2;
								}
								if (points < 2)
								{
									points = 2; // 最低2点
								}

								// ファイアー
								if (GameForm.HumanFireNow[GameForm.HumanSceneHuman[a]] > 0)
								{
									points *= 2; // 得点をファイアー倍に
									if (points < 6)
									{
										points = 6; // 最低6点
									}
									GameForm.CallHumanFireUse(GameForm.HumanSceneHuman[a], 3);
								}
							}
						}

						// 吹き出し
						if (points == 0)
						{
							// Zero points clears the balloon. Otherwise balloon mode 2 shows the
							// subject with its points, adds them to that subject's ZyugyoUpKenkyu
							// and starts its flash at 1.
							GameForm.HumanSceneFukiMode[a] = 0;
							GameForm.HumanSceneFukiTime[a] = 0;
							GameForm.HumanSceneFukiPlus[a] = 0;
						}
						else
						{
							GameForm.HumanSceneFukiMode[a] = 2;
							GameForm.HumanSceneFukiTime[a] = 30;
							GameForm.HumanSceneFukiIndex[a] = subject;
							GameForm.HumanSceneFukiPlus[a] = points;
							GameForm.ZyugyoUpKenkyu[subject] += points;
							GameForm.ZyugyoUpTime[subject] = 1;
						}
					}

					if (GameForm.ZyugyoAction[GameForm.ZyugyoIndex] == 0)
					{
					}

					// 授業０
					// 歩く
					else if (GameForm.ZyugyoAction[GameForm.ZyugyoIndex] == 1)
					{
						// Lesson action 1 runs its own walk cycle of frames 3, 28, 3 and 29 over
						// 20 calls and sets d, so the movement step keeps that frame.
						GameForm.HumanSceneWalk[a] += 1;
						if (GameForm.HumanSceneWalk[a] / 5 % 4 == 0)
						{
							GameForm.HumanSceneAnime[a] = 3;
						}
						else if (GameForm.HumanSceneWalk[a] / 5 % 4 == 1)
						{
							GameForm.HumanSceneAnime[a] = 28;
						}
						else if (GameForm.HumanSceneWalk[a] / 5 % 4 == 2)
						{
							GameForm.HumanSceneAnime[a] = 3;
						}
						else if (GameForm.HumanSceneWalk[a] / 5 % 4 == 3)
						{
							GameForm.HumanSceneAnime[a] = 29;
						}
						d = 1; // 移動済み
					}
				}

				// 進路結果
				if (GameForm.SceneMode == 11)
				{
					// 校長入場
					if (GameForm.HumanSceneMode[a] == 1)
					{
						// 前進
						GameForm.HumanSceneSpeed[a] = 6; // 早足
						// The walker moves fast until X 800, then enters mode 2 with its time
						// reset.
						if (GameForm.HumanSceneX[a] / 10 >= 80)
						{
							// 発表
							GameForm.HumanSceneMode[a] = 2;
							GameForm.HumanSceneTime[a] = 0;
						}
					}

					// 校長発表
					if (GameForm.HumanSceneMode[a] == 2)
					{
						// 停止
						GameForm.HumanSceneSpeed[a] = 0;
						GameForm.HumanSceneAnime[a] = 3;
						// The principal pauses for 10 frames before the results start. The
						// caption then switches to mode 3 for 62 frames.
						if (GameForm.HumanSceneTime[a] >= 10)
						{
							GameForm.HumanSceneMode[a] = 3;
							GameForm.HumanSceneTime[a] = 0;
							GameForm.SceneStringMode = 3;
							GameForm.SceneStringTime = 62;
							// HumanIndex takes this walker's person when the caption switches to
							// mode 3.
							GameForm.HumanIndex = GameForm.HumanSceneHuman[a];
						}
					}

					// 生徒発表
					if (GameForm.HumanSceneMode[a] == 3)
					{
						// 前進
						GameForm.HumanSceneSpeed[a] = 5; // 速め
						// The second leg runs at speed 5 up to X 1450, then the result stage
						// begins.
						if (GameForm.HumanSceneX[a] / 10 >= 145)
						{
							// 発表
							GameForm.HumanSceneMode[a] = 4;
							GameForm.HumanSceneTime[a] = 0;
						}
					}

					// 生徒結果
					if (GameForm.HumanSceneMode[a] == 4)
					{
						// 吹き出し
						GameForm.HumanSceneSpeed[a] = 0; // 停止
						GameForm.HumanSceneAnime[a] = 3;
						// The result is shown once, when the stop timer reaches 10. At 32
						// the student walks off. SceneGokaku stays at +1 or -1 until it is reset.
						if (GameForm.HumanSceneTime[a] == 10)
						{
							if (GameForm.HumanGokakuDream[GameForm.HumanSceneHuman[a]] == 1)
							{
								// A HumanGokakuDream of 1 gets the jingle, balloon 86 and
								// SceneGokaku 1, and adds one to that dream's DreamTempOB count.
								// Any other value gets balloon 87 and SceneGokaku -1.
								apdat_.PlayJingle(13);
								GameForm.HumanSceneFukiIndex[a] = 86;
								GameForm.SceneGokaku = 1;

								// GOの表示
								GameForm.DreamTempOB[GameForm.HumanDream[GameForm.HumanSceneHuman[a]]]++;
							}
							else
							{
								GameForm.HumanSceneFukiIndex[a] = 87;
								GameForm.SceneGokaku = -1;
							}
							GameForm.HumanSceneFukiMode[a] = 0;
							GameForm.HumanSceneFukiTime[a] = 30;
							GameForm.SceneStringMode = 4;
							GameForm.SceneStringTime = 30;
							GameForm.HumanIndex = GameForm.HumanSceneHuman[a];
						}
						if (GameForm.HumanSceneTime[a] == 32)
						{
							GameForm.HumanSceneMode[a] = 5;
							GameForm.HumanSceneTime[a] = 0;
							// Walk starts at 4, so the first +1 in mode 5 makes it 5 and shows
							// frame 28 right away.
							GameForm.HumanSceneWalk[a] = 4;
						}
					}

					// 生徒帰還
					if (GameForm.HumanSceneMode[a] == 5)
					{
						// 退場
						GameForm.HumanSceneSpeed[a] = 6; // 早足
						// Only a passing walker gets this walk cycle and sets d; any other walker
						// uses the standard walking frames from the movement step.
						if (GameForm.HumanGokakuDream[GameForm.HumanSceneHuman[a]] == 1)
						{
							GameForm.HumanSceneWalk[a] += 1;
							if (GameForm.HumanSceneWalk[a] / 5 % 4 == 0)
							{
								GameForm.HumanSceneAnime[a] = 3;
							}
							else if (GameForm.HumanSceneWalk[a] / 5 % 4 == 1)
							{
								GameForm.HumanSceneAnime[a] = 28;
							}
							else if (GameForm.HumanSceneWalk[a] / 5 % 4 == 2)
							{
								GameForm.HumanSceneAnime[a] = 3;
							}
							else if (GameForm.HumanSceneWalk[a] / 5 % 4 == 3)
							{
								GameForm.HumanSceneAnime[a] = 29;
							}
							d = 1; // 移動済み
						}

						// 褒める
						if (GameForm.HumanSceneTime[a] == 23)
						{
							// At time 23 after leaving, SceneGokaku returns to 0; the scene end
							// clears it again.
							GameForm.SceneGokaku = 0;
						}
					}
				}

				// 昼食
				if (GameForm.SceneMode == 12)
				{
					// 教師
					if (GameForm.HumanSyurui[GameForm.HumanSceneHuman[a]] == 0)
					{
						GameForm.HumanSceneAnime[a] = 6;
					}
					else
					{
						GameForm.HumanSceneAnime[a] = 3;
					}
				}

				// 告白結果
				if (GameForm.SceneMode == 18)
				{
					// 告白者
					if (GameForm.HumanSceneMode[a] == 1)
					{
						// 前進
						GameForm.HumanSceneSpeed[a] = 6; // 早足
						// The confessor walks fast toward X 1100, and on reaching 800 it switches
						// to mode 2 with a heart.
						GameForm.HumanScenePX[a] = 1100;
						if (GameForm.HumanSceneX[a] / 10 >= 80)
						{
							// 発表
							GameForm.HumanSceneMode[a] = 2;
							GameForm.HumanSceneTime[a] = 0;
							GameForm.HumanSceneHeartTime[a] = 1;
						}
					}

					// 指定者接近
					if (GameForm.HumanSceneMode[a] == 2)
					{
						// 歩行
						GameForm.HumanSceneSpeed[a] = 5; // 速め
						// Mode 2 walks on toward 1300 for 30 calls, then stops in frame 3.
						GameForm.HumanScenePX[a] = 1300;
						if (GameForm.HumanSceneTime[a] >= 30)
						{
							GameForm.HumanSceneMode[a] = 3;
							GameForm.HumanSceneTime[a] = 0;
							GameForm.HumanSceneSpeed[a] = 0;
							GameForm.HumanSceneAnime[a] = 3;
						}
					}

					// 告白発表
					if (GameForm.HumanSceneMode[a] == 3)
					{
						// In mode 3 the confessor waits: a random balloon at time 30, then at 130
						// the sound, balloon 150, frame 15 and a 20-unit step forward.
						if (GameForm.HumanSceneTime[a] == 30)
						{
							GameForm.HumanSceneFukiMode[a] = 0;
							if (GameForm.Rndm(100) < 50)
							{
								GameForm.HumanSceneFukiIndex[a] = 156; // フキフワ
							}
							else
							{
								GameForm.HumanSceneFukiIndex[a] = 155; // ドキドキ
							}
							GameForm.HumanSceneFukiTime[a] = 50;
						}
						else if (GameForm.HumanSceneTime[a] == 130)
						{
							// 告白
							apdat_.PlaySe(24);
							GameForm.HumanSceneFukiMode[a] = 0;
							GameForm.HumanSceneFukiIndex[a] = 150; // 好きだー
							GameForm.HumanSceneFukiTime[a] = 50;
							GameForm.HumanSceneAnime[a] = 15; // 好きだー
							GameForm.HumanSceneX[a] += 20;
							GameForm.HumanSceneTime[a] = 0;

							// KokuhakuOK 1 sends the confessor to mode 4 and every waiting mode-50
							// walker to 51. Any other value sends it to mode 10 and them to 55.
							// Their times restart at 0, so their own timelines begin now.
							if (GameForm.KokuhakuOK == 1)
							{
								// 恋人
								GameForm.HumanSceneMode[a] = 4;

								// フリーズ開始
								for (b = 0; b < GameForm.HumanSceneMax; b++)
								{
									if (GameForm.HumanSceneMode[b] == 50)
									{
										GameForm.HumanSceneMode[b] = 51;
										GameForm.HumanSceneTime[b] = 0;
									}
								}
							}
							else
							{
								// 違う
								GameForm.HumanSceneMode[a] = 10;

								// フリーズ開始
								for (b = 0; b < GameForm.HumanSceneMax; b++)
								{
									if (GameForm.HumanSceneMode[b] == 50)
									{
										GameForm.HumanSceneMode[b] = 55;
										GameForm.HumanSceneTime[b] = 0;
									}
								}
							}
						}
					}

					// 第三者恋人
					if (GameForm.HumanSceneMode[a] == 4)
					{
						// Mode 4 sets caption mode 1 and a heart at time 190. At 260 it enters
						// mode 5, which walks off at speed 5 toward 2400.
						if (GameForm.HumanSceneTime[a] == 190)
						{
							GameForm.SceneStringMode = 1;
							GameForm.HumanSceneHeartTime[a] = 1;
						}
						if (GameForm.HumanSceneTime[a] == 260)
						{
							GameForm.HumanSceneMode[a] = 5;
							GameForm.HumanSceneTime[a] = 0;
						}
					}

					if (GameForm.HumanSceneMode[a] == 5)
					{
						// 退場
						GameForm.HumanSceneSpeed[a] = 5; // 速め
						GameForm.HumanScenePX[a] = 2400;
					}

					// 違う人
					if (GameForm.HumanSceneMode[a] == 10)
					{
						// Mode 10 has no exit of its own; the scene then ends on the other
						// walker's mode 56 timer.
						if (GameForm.HumanSceneTime[a] == 220)
						{
							GameForm.HumanSceneAnime[a] = 3;
							GameForm.SceneStringMode = 1;
						}
						if (GameForm.HumanSceneTime[a] == 250)
						{
							GameForm.HumanSceneAnime[a] = 14;
						}
					}

					// フリーズ：第三者告白
					if (GameForm.HumanSceneMode[a] == 51)
					{
						// Mode 51 shows a heart at 100. At 160 it steps back 20 with a sound and a
						// random balloon, shows another heart at 220, and at 285 enters mode 52
						// with balloon 83 and walks off toward 2400.
						if (GameForm.HumanSceneTime[a] == 100)
						{
							GameForm.HumanSceneHeartTime[a] = 1;
						}
						if (GameForm.HumanSceneTime[a] == 160)
						{
							// 下がる
							apdat_.PlaySe(13);
							GameForm.HumanSceneX[a] -= 20;
							// The target follows the step back, so the arrival check does not pull
							// the walker forward again.
							GameForm.HumanScenePX[a] = GameForm.HumanSceneX[a];
							GameForm.HumanSceneFukiMode[a] = 0;
							if (GameForm.Rndm(100) < 50)
							{
								GameForm.HumanSceneFukiIndex[a] = 151; // キャー
							}
							else
							{
								GameForm.HumanSceneFukiIndex[a] = 152; // 大好きです
							}
							GameForm.HumanSceneFukiTime[a] = 50;
							GameForm.HumanSceneAnime[a] = 17; // 好きだー
						}

						if (GameForm.HumanSceneTime[a] == 220)
						{
							GameForm.HumanSceneHeartTime[a] = 1;
						}
						if (GameForm.HumanSceneTime[a] == 285)
						{
							GameForm.HumanSceneMode[a] = 52;
							GameForm.HumanSceneTime[a] = 0;
							GameForm.HumanSceneFukiMode[a] = 0;
							GameForm.HumanSceneFukiIndex[a] = 83; // ときめく
							GameForm.HumanSceneFukiTime[a] = 50;
						}
					}

					// 第三者告白
					if (GameForm.HumanSceneMode[a] == 52)
					{
						// 退場
						GameForm.HumanSceneSpeed[a] = 5; // 速め
						GameForm.HumanScenePX[a] = 2400;
					}

					// フリーズ：違う人
					if (GameForm.HumanSceneMode[a] == 55)
					{
						// Mode 55 shows a balloon at 120, where a Rndm(100) under 2 picks 153 and
						// otherwise 154. At 195 it enters mode 56 and leaves fast.
						if (GameForm.HumanSceneTime[a] == 120)
						{
							// 下がる
							apdat_.PlaySe(13);
							GameForm.HumanSceneFukiMode[a] = 0;
							if (GameForm.Rndm(100) < 2)
							{
								GameForm.HumanSceneFukiIndex[a] = 153; // いえ、私は…
							}
							else
							{
								GameForm.HumanSceneFukiIndex[a] = 154; // どちら様でしょうか?
							}
							GameForm.HumanSceneFukiTime[a] = 50;
						}
						if (GameForm.HumanSceneTime[a] == 195)
						{
							// 下がる
							GameForm.HumanSceneMode[a] = 56;
							GameForm.HumanSceneTime[a] = 0;
						}
					}

					// フリーズ：違う人
					if (GameForm.HumanSceneMode[a] == 56)
					{
						// 退場
						GameForm.HumanSceneSpeed[a] = 6; // 早足
						GameForm.HumanScenePX[a] = 2400;

						// 終了
						if (GameForm.HumanSceneTime[a] == 50)
						{
							// Fifty calls into leaving, the scene asks to close even if walkers
							// are still on screen.
							GameForm.FormUnload = 1;
						}
					}
				}

				// 大会出発
				if (GameForm.SceneMode == 19)
				{
					GameForm.HumanSceneSpeed[a] = 6; // 早足
					GameForm.HumanSceneDirecAnime[a] = 4;
				}

				// 大会帰還
				if (GameForm.SceneMode == 20)
				{
					GameForm.HumanSceneSpeed[a] = 6; // 早足
					GameForm.HumanSceneDirecAnime[a] = 3;
				}

				// 恋人の弁当
				if (GameForm.SceneMode == 21)
				{
					GameForm.HumanSceneSpeed[a] = 6; // 早足
					GameForm.HumanSceneDirecAnime[a] = 4;

					// 吹き出し
					if (a == 0 && GameForm.HumanSceneTime[a] == 1)
					{
						// Only walker 0 shows balloon 157, at time 1; the rest get a heart at time
						// 30.
						GameForm.HumanSceneFukiIndex[a] = 157;
						GameForm.HumanSceneFukiMode[a] = 0;
						GameForm.HumanSceneFukiTime[a] = 50;
					}

					// 吹き出し
					if (a != 0 && GameForm.HumanSceneTime[a] == 30)
					{
						GameForm.HumanSceneHeartTime[a] = 1;
					}
				}

				// 転校生
				if (GameForm.SceneMode == 22)
				{
					GameForm.HumanSceneSpeed[a] = 6; // 早足
					GameForm.HumanSceneDirecAnime[a] = 3;
				}

				// フキダシの計算
				if (GameForm.HumanSceneFukiTime[a] > 0)
				{
					// A balloon time above 0 counts down, and reaching 0 clears its mode and plus
					// value. Negative times, used by the stat-up code, never count down, so those
					// balloons stay up until reset.
					GameForm.HumanSceneFukiTime[a]--;
					if (GameForm.HumanSceneFukiTime[a] == 0)
					{
						GameForm.HumanSceneFukiMode[a] = 0;
						GameForm.HumanSceneFukiPlus[a] = 0;
					}
				}

				// 到着処理
				int moving = 0;
				// Within distance 30 of its target, the walker snaps onto it and the scene's
				// arrival step runs; otherwise it may move. A walker whose target is its own
				// position arrives on every call.
				if (GameForm.Distan(GameForm.HumanSceneX[a], GameForm.HumanSceneY[a], GameForm.HumanScenePX[a], GameForm.HumanScenePY[a]) <= 30)
				{
					// 位置
					GameForm.HumanSceneX[a] = GameForm.HumanScenePX[a];
					GameForm.HumanSceneY[a] = GameForm.HumanScenePY[a];

					// 入場
					if (GameForm.SceneMode == 2 && GameForm.HumanSceneMode[a] == 1)
					{
						GameForm.HumanSceneMode[a] = 2;
						GameForm.HumanSceneTime[a] = 0;
						// The facing frame is (360 - degree + 90) % 360 / 90 * 3. Degree 225 gives
						// 225 / 90 = 2, frame 6; 315 gives 135, frame 3; 45 gives frame 0; 135
						// gives 315, frame 9.
						GameForm.HumanSceneAnime[a] = (360 - GameForm.HumanSceneDegree[a] + 90) % 360 / 90 * 3;
					}

					// 性格判断
					if (GameForm.SceneMode == 3)
					{
						if (GameForm.HumanSceneMode[a] == 1)
						{
							GameForm.HumanSceneMode[a] = 2;
							GameForm.HumanSceneTime[a] = 0;
						}
						if (GameForm.HumanSceneMode[a] == 3)
						{
							// 退場
							GameForm.HumanSceneX[a] = -200;
							GameForm.HumanScenePX[a] = GameForm.HumanSceneX[a];
						}
					}

					// 性別交代
					if (GameForm.SceneMode == 8)
					{
						// Scene 8 route: the start point, then (1120, 1390) with balloon 132, then
						// off to the left at -200. Mode 3 has no arrival step, and -200 divides to
						// -20, outside the on-screen range, so the scene can end.
						if (GameForm.HumanSceneMode[a] == 1)
						{
							// 部室へ到着
							GameForm.HumanSceneFukiIndex[a] = 132; // ★性別交代
							GameForm.HumanSceneFukiMode[a] = 0;
							GameForm.HumanSceneFukiTime[a] = 50;
							GameForm.HumanSceneMode[a] = 2;
							GameForm.HumanScenePX[a] = 1120;
							GameForm.HumanScenePY[a] = 1390;
						}
						else if (GameForm.HumanSceneMode[a] == 2)
						{
							// 部室から、退場
							GameForm.HumanSceneMode[a] = 3;
							GameForm.HumanScenePX[a] = -200;
							GameForm.HumanScenePY[a] = 1390;
						}
					}

					// 性別交代
					if (GameForm.SceneMode == 9)
					{
						// Scene 9 route: (1120, 1390), then (1540, 1340), then (2400, 1340). The
						// last point is off screen, since 240 is above 220.
						if (GameForm.HumanSceneMode[a] == 1)
						{
							// 屋上へ到着
							GameForm.HumanSceneFukiIndex[a] = 134; // ★性別交代
							GameForm.HumanSceneFukiMode[a] = 0;
							GameForm.HumanSceneFukiTime[a] = 50;
							GameForm.HumanSceneMode[a] = 2;
							GameForm.HumanScenePX[a] = 1120;
							GameForm.HumanScenePY[a] = 1390;
						}
						else if (GameForm.HumanSceneMode[a] == 2)
						{
							// 退場
							GameForm.HumanSceneMode[a] = 3;
							GameForm.HumanScenePX[a] = 1540;
							GameForm.HumanScenePY[a] = 1340;
						}
						else if (GameForm.HumanSceneMode[a] == 3)
						{
							// 退場
							GameForm.HumanSceneMode[a] = 4;
							GameForm.HumanScenePX[a] = 2400;
							GameForm.HumanScenePY[a] = 1340;
						}
					}

					// 大会出発
					if (GameForm.SceneMode == 19)
					{
						if (GameForm.HumanSceneMode[a] == 1)
						{
							// Only the first member shows the balloon; all members follow the
							// scene 8 route.
							if (a == 0)
							{
								GameForm.HumanSceneFukiIndex[a] = 132; // ★性別交代
								GameForm.HumanSceneFukiMode[a] = 0;
								GameForm.HumanSceneFukiTime[a] = 50;
							}
							GameForm.HumanSceneMode[a] = 2;
							GameForm.HumanScenePX[a] = 1120;
							GameForm.HumanScenePY[a] = 1390;
						}
						else if (GameForm.HumanSceneMode[a] == 2)
						{
							// 部室から、退場
							GameForm.HumanSceneMode[a] = 3;
							GameForm.HumanScenePX[a] = -200;
							GameForm.HumanScenePY[a] = 1390;
						}
					}

					// 大会帰還
					if (GameForm.SceneMode == 20)
					{
						// Return route: (1020, 1390), then (1440, 1340), then off screen at 2400.
						if (GameForm.HumanSceneMode[a] == 1)
						{
							// 部室へ到着
							if (a == 0)
							{
								GameForm.HumanSceneFukiIndex[a] = 134; // ★性別交代
								GameForm.HumanSceneFukiMode[a] = 0;
								GameForm.HumanSceneFukiTime[a] = 50;
							}
							GameForm.HumanSceneMode[a] = 2;
							GameForm.HumanScenePX[a] = 1020;
							GameForm.HumanScenePY[a] = 1390;
						}
						else if (GameForm.HumanSceneMode[a] == 2)
						{
							// 階段
							GameForm.HumanSceneMode[a] = 3;
							GameForm.HumanScenePX[a] = 1440;
							GameForm.HumanScenePY[a] = 1340;
						}
						else if (GameForm.HumanSceneMode[a] == 3)
						{
							// 退場
							GameForm.HumanSceneMode[a] = 4;
							GameForm.HumanScenePX[a] = 2400;
							GameForm.HumanScenePY[a] = 1340;
						}
					}

					// 恋人の弁当
					if (GameForm.SceneMode == 21)
					{
						if (GameForm.HumanSceneMode[a] == 1)
						{
							// 部室へ到着
							GameForm.HumanSceneMode[a] = 2;
							GameForm.HumanScenePX[a] = 1120;
							GameForm.HumanScenePY[a] = 1390;
						}
						else if (GameForm.HumanSceneMode[a] == 2)
						{
							// 部室から、退場
							GameForm.HumanSceneMode[a] = 3;
							GameForm.HumanScenePX[a] = -200;
							GameForm.HumanScenePY[a] = 1390;
						}
					}

					// 転校生
					if (GameForm.SceneMode == 22)
					{
						// The transfer student takes the same three legs as the tournament return,
						// with balloon 40 at the first arrival.
						if (GameForm.HumanSceneMode[a] == 1)
						{
							// 部室へ到着
							GameForm.HumanSceneFukiIndex[a] = 40; // ★性別交代
							GameForm.HumanSceneFukiMode[a] = 0;
							GameForm.HumanSceneFukiTime[a] = 50;
							GameForm.HumanSceneMode[a] = 2;
							GameForm.HumanScenePX[a] = 1020;
							GameForm.HumanScenePY[a] = 1390;
						}
						else if (GameForm.HumanSceneMode[a] == 2)
						{
							// 退場
							GameForm.HumanSceneMode[a] = 3;
							GameForm.HumanScenePX[a] = 1440;
							GameForm.HumanScenePY[a] = 1340;
						}
						else if (GameForm.HumanSceneMode[a] == 3)
						{
							// 退場
							GameForm.HumanSceneMode[a] = 4;
							GameForm.HumanScenePX[a] = 2400;
							GameForm.HumanScenePY[a] = 1340;
						}
					}
				}
				else
				{
					// 移動
					if (GameForm.HumanSceneSpeed[a] > 0)
					{
						// A walker only moves when its speed is above 0; scenes set speed 0 to
						// hold a walker in place.
						moving = 1;
					}
					if (moving == 1)
					{
						int rt = GameForm.Atan2(GameForm.HumanSceneX[a], GameForm.HumanSceneY[a], GameForm.HumanScenePX[a], GameForm.HumanScenePY[a]);
						int rt1 = (GameForm.HumanSceneDegree[a] + 360) % 360;
						int rt2 = (rt + 360) % 360;
						int rd = 0;
						if (rt1 < rt2)
						{
							rt1 += 360;
							rd = rt1 - rt2;
						}
						if (rt1 > rt2)
						{
							rt2 += 360;
							rd = rt2 - rt1;
						}

						// 差の分の回転
						int tr = 0;
						int nd = GameForm.HumanSceneDegree[a];
						int counterTurn = 0;
						if (rd < 180)
						{
							// 時計
							tr = rd / 3; // 回転量
							if (tr >= GameForm.HumanRange)
							{
								tr = GameForm.HumanRange;
							}
							nd += tr;
						}
						else
						{
							// 反時計
							tr = (360 - rd) / 3; // 回転量
							if (tr >= GameForm.HumanRange)
							{
								tr = GameForm.HumanRange;
							}
							counterTurn = -tr;
						}
						nd += counterTurn;
						if (nd < -90)
						{
							nd += 360;
						}
						else
						{
							if (nd >= 270)
							{
								nd -= 360;
							}
						}

						// 回転
						GameForm.HumanSceneDegree[a] = rt;
						GameForm.HumanSceneDegree[a] = (GameForm.HumanSceneDegree[a] + 360) % 360;

						// 移動量
						int stepX = GameForm.sintbl[(GameForm.HumanSceneDegree[a] + 90 + 360) * 2 / 3 % 240] * GameForm.HumanSceneSpeed[a] / 100;
						int stepY = GameForm.costbl[(GameForm.HumanSceneDegree[a] + 90 + 360) * 2 / 3 % 240] * GameForm.HumanSceneSpeed[a] / 100;

						// 移動量
						if (GameForm.SceneMode == 4 && GameForm.HumanSceneDirecAnime[a] == 4 && GameForm.HumanSceneSpeed[a] == 6)
						{
							// When a graduate leaves in scene 4 at speed 6 with facing 4, the
							// horizontal step is fixed at -20, whatever the bearing.
							stepX = -20;
						}
						// Horizontal steps are snapped to a few fixed sizes so that walkers line
						// up with each other. A step from 10 up to 14 becomes 10,
						// and 15 to 24 becomes 20. The two checks below do the same for negative
						// steps.
						if (stepX >= 10 && stepX < 15)
						{
							stepX = 10;
						}
						if (stepX >= 15 && stepX < 25)
						{
							stepX = 20;
						}
						if (stepX > -15 && stepX <= -10)
						{
							stepX = -10;
						}
						if (stepX > -25 && stepX <= -15)
						{
							stepX = -20;
						}
						GameForm.HumanSceneX[a] += stepX;
						GameForm.HumanSceneY[a] += stepY;

						// Speed becomes 8 after each step, so a scene that wants another speed
						// must set it again on every call, as the fast-walk scenes do.
						GameForm.HumanSceneSpeed[a] = 8;

						// 歩行者
						if (GameForm.HumanSceneDirecAnime[a] == 1)
						{
							// 北西
							GameForm.HumanSceneDegree[a] = 135;
						}
						else if (GameForm.HumanSceneDirecAnime[a] == 2)
						{
							// 北東
							GameForm.HumanSceneDegree[a] = 45;
						}
						else if (GameForm.HumanSceneDirecAnime[a] == 3)
						{
							// 南西
							GameForm.HumanSceneDegree[a] = 315;
						}
						else if (GameForm.HumanSceneDirecAnime[a] == 4)
						{
							// 南東
							GameForm.HumanSceneDegree[a] = 225;
						}
						// A forced facing from DirecAnime 1 to 4 replaces the bearing just used,
						// so the frame below faces that diagonal; facing 4 gives degree 225 and
						// frame offset 6.
						if (d == 0)
						{
							// まだ移動してない
							GameForm.HumanSceneWalk[a]++;
							if (GameForm.HumanSceneWalk[a] >= 16)
							{
								GameForm.HumanSceneWalk[a] = 0;
							}
							// The walk counter wraps at 16, and every 4 frames pick the
							// next WalkAnime entry. The facing offset, a multiple of 3, is added
							// to that entry.
							GameForm.HumanSceneAnime[a] = GameForm.WalkAnime[GameForm.HumanSceneWalk[a] / 4] + (360 - GameForm.HumanSceneDegree[a] + 90) % 360 / 90 * 3;
						}
						// DirecAnime is cleared after each move, so a forced facing lasts only for
						// the call that set it.
						GameForm.HumanSceneDirecAnime[a] = 0;
					}
				}
			}
			// onScreen counts walkers still within 0..220 in divided units. Scenes that end on it finish
			// only when nobody is visible and at least 75 form frames have passed.
			int onScreen = 0;
			for (a = 0; a < GameForm.HumanSceneMax; a++)
			{
				// Integer division truncates toward zero, so X from -9 to 2209 counts: -9 gives 0,
				// while 2210 gives 221 and does not count.
				if (GameForm.HumanSceneX[a] / 10 >= 0 && GameForm.HumanSceneX[a] / 10 <= 220)
				{
					onScreen++;
				}
			}

			// タイマー
			for (a = 0; a < GameForm.ZyugyoUpKenkyu.Length; a++)
			{
				// A subject's flash lasts from 1 until it passes 10, then switches off.
				if (GameForm.ZyugyoUpTime[a] > 0)
				{
					GameForm.ZyugyoUpTime[a]++;
					if (GameForm.ZyugyoUpTime[a] > 10)
					{
						GameForm.ZyugyoUpTime[a] = 0;
					}
				}
			}

			// --------------------
			// 終未
			// --------------------
			// 授業
			if (GameForm.SceneMode == 0)
			{
				// Scene 0 closes on its first call with an end caption. If both ZyugyoIndex and
				// GyouziIndex are at least 0, the event caption is set last and replaces the
				// lesson one.
				GameForm.FormUnload = 1;
				GameForm.SceneStringTime = -1;
				GameForm.SceneStringMode = 0;
				if (GameForm.ZyugyoIndex >= 0)
				{
					GameForm.SetSceneStringMemo(LT("<0>が終了しました",  LT(GameForm.ZyugyoName[GameForm.ZyugyoIndex])));
				}
				if (GameForm.GyouziIndex >= 0)
				{
					GameForm.SetSceneStringMemo(LT("<0>が終了しました", LT(GameForm.GyouziName[GameForm.GyouziIndex])));
				}
			}

			// 入学式
			if (GameForm.SceneMode == 1)
			{
				// Walkers in scenes 9, 20 and 22 start at -200 or further left, where onScreen is
				// already 0, so the FormTime guard is what stops such scenes from ending at once.
				if (onScreen == 0 && GameForm.FormTime >= 75)
				{
					GameForm.FormUnload = 1;
					GameForm.SceneStringTime = -1;
					GameForm.SceneStringMode = 0;
					// The caption total is ListMax times SchoolGessya(1), formatted by YEN; 30
					// students at 1000 each would show 30000.
					GameForm.SetSceneStringMemo(LT("入学式が無事に終了しました|合計入学金 <0>", YEN(GameForm.ListMax * GameForm.SchoolGessya(1))));
					this.textYValue = -6;
				}
			}

			// 始業式
			if (GameForm.SceneMode == 2)
			{
			}

			// 卒業式
			if (GameForm.SceneMode == 4)
			{
				if (onScreen == 0 && GameForm.FormTime >= 75)
				{
					GameForm.FormUnload = 1;
					GameForm.SceneStringTime = -1;
					GameForm.SceneStringMode = 0;
					GameForm.SetSceneStringMemo(LT("卒業式が無事に終了しました"));
				}
			}

			// 朝会
			if (GameForm.SceneMode == 5 || GameForm.SceneMode == 6)
			{
				if (GameForm.SceneTimeMax > 0)
				{
					// Assemblies close 30 calls after SceneTimeNow reaches SceneTimeMax, and only
					// when FormUnload is still 0.
					if (GameForm.SceneTimeNow >= GameForm.SceneTimeMax + 30)
					{
						if (GameForm.FormUnload == 0)
						{
							GameForm.FormUnload = 1;
						}
					}
				}
			}

			// クラブ活動
			if (GameForm.SceneMode == 7)
			{
				if (GameForm.SceneTimeMax > 0)
				{
					// Club activities close 20 calls after SceneTimeMax; lunch below does the same
					// and also resets the caption.
					if (GameForm.SceneTimeNow >= GameForm.SceneTimeMax + 20)
					{
						GameForm.FormUnload = 1;
					}
				}
			}

			// 都市から移動
			if (GameForm.SceneMode == 8)
			{
				if (onScreen == 0 && GameForm.FormTime >= 75)
				{
					GameForm.FormUnload = 1;
				}
			}

			// 都市から帰還
			if (GameForm.SceneMode == 9)
			{
				if (onScreen == 0 && GameForm.FormTime >= 75)
				{
					GameForm.FormUnload = 1;
				}
			}

			// 進学・就職
			if (GameForm.SceneMode == 10)
			{
				if (onScreen == 0 && GameForm.FormTime >= 75)
				{
					GameForm.FormUnload = 1;
				}
			}

			// 進路結果
			if (GameForm.SceneMode == 11)
			{
				if (onScreen == 0 && GameForm.FormTime >= 75)
				{
					GameForm.FormUnload = 1;
					// The result scene clears SceneGokaku on close, so no pass or fail mark stays
					// set.
					GameForm.SceneGokaku = 0;
					GameForm.SceneStringTime = -1;
					GameForm.SceneStringMode = 0;
					GameForm.SetSceneStringMemo(LT("就職進学試験の|報告が完了しました"));
					this.textYValue = -6;
				}
			}

			// 昼食
			if (GameForm.SceneMode == 12)
			{
				if (GameForm.SceneTimeMax > 0)
				{
					if (GameForm.SceneTimeNow >= GameForm.SceneTimeMax + 20)
					{
						GameForm.FormUnload = 1;
						GameForm.SceneGokaku = 0;
						GameForm.SceneStringTime = -1;
						GameForm.SceneStringMode = 0;

						GameForm.SetSceneStringMemo(LT("完了しました"));
					}
				}
			}

			// 告白結果
			if (GameForm.SceneMode == 18)
			{
				if (onScreen == 0 && GameForm.FormTime >= 75)
				{
					GameForm.FormUnload = 1;
				}
			}

			// 大会出発
			if (GameForm.SceneMode == 19)
			{
				if (onScreen == 0 && GameForm.FormTime >= 75)
				{
					GameForm.FormUnload = 1;
				}
			}

			// 大会帰還
			if (GameForm.SceneMode == 20)
			{
				if (onScreen == 0 && GameForm.FormTime >= 75)
				{
					GameForm.FormUnload = 1;
				}
			}

			// 恋人の弁当
			if (GameForm.SceneMode == 21)
			{
				if (onScreen == 0 && GameForm.FormTime >= 75)
				{
					GameForm.FormUnload = 1;
				}
			}

			// 転校生
			if (GameForm.SceneMode == 22)
			{
				if (onScreen == 0 && GameForm.FormTime >= 75)
				{
					GameForm.FormUnload = 1;
				}
			}

			// ----------------------
			// ステータスUP計算
			// ----------------------
			if (GameForm.SceneTimeMax > 0)
			{
				// Lesson gains only run while a timed scene is active, with SceneTimeMax above 0;
				// with no lesson, a homework index picks the second branch.
				if (GameForm.ZyugyoIndex >= 0)
				{
					// 授業
					for (a = 0; a < 4; a++)
					{
						// Slots 1 to 4 are scored and slot 0 is skipped. A slot holding a negative
						// person index is passed over.
						if (GameForm.HumanSceneHuman[1 + a] >= 0)
						{
							for (c = 0; c < 5; c++)
							{
								// Per-subject gain markers, once started at 1 below, keep counting
								// up on each call.
								if (GameForm.HumanSceneUpTime[1 + a][c] > 0)
								{
									GameForm.HumanSceneUpTime[1 + a][c]++;
								}
							}

							// 定時計算
							if (GameForm.SceneTimeNow * 100 / GameForm.SceneTimeMax == 20 + a * 25 && GameForm.HumanSceneFukiTime[1 + a] == 0)
							{
								// Each student is scored once, at its own share of the lesson: 20,
								// 45, 70 and 95 percent for slots 1 to 4. With SceneTimeMax 200,
								// slot 1 fires at SceneTimeNow 40 and slot 2 at 90. The FukiTime
								// of -1 set at the end stops a second firing while the percentage
								// stays the same across several calls.
								int offer = 0;
								int bestGain = 0;
								int fire = 0;

								for (c = 0; c < 5; c++)
								{
									// Subjects 0 to 4 with a non-zero rise are processed; a
									// negative rise leaves gain at 0 before the range clamps.
									if (GameForm.ZyugyoKamokuUp[GameForm.ZyugyoIndex][c] != 0)
									{
										int gain = 0;
										if (GameForm.ZyugyoKamokuUp[GameForm.ZyugyoIndex][c] > 0)
										{
											int zm;
											// zm is the room left under the lesson's cap for this
											// subject. A cap of 0 counts as 100, and a cap at or
											// below the current value gives 0; cap 60 with current
											// 52 gives 8.
											if (GameForm.ZyugyoKamokuMax[GameForm.ZyugyoIndex][c] == 0)
											{
												zm = 100;
											}
											else if (GameForm.ZyugyoKamokuMax[GameForm.ZyugyoIndex][c] - GameForm.ZyuminKamokuNow[GameForm.HumanZyumin[GameForm.HumanSceneHuman[1 + a]]][c] <= 0)
											{
												zm = 0;
											}
											else
											{
												zm = GameForm.ZyugyoKamokuMax[GameForm.ZyugyoIndex][c] - GameForm.ZyuminKamokuNow[GameForm.HumanZyumin[GameForm.HumanSceneHuman[1 + a]]][c];
											}
											if (GameForm.HumanFireNow[GameForm.HumanSceneHuman[1 + a]] > 0)
											{
												if (zm >= 10)
												{
													fire = 1;
													// With fire and room of 10 or more: rise 5 and fire
													// 6 give 5 * 170 / 100 = 8, plus 3, minus 2, so 9
													// plus Rndm(2), and 3 more when Rndm(6) is 0.
													gain = GameForm.ZyugyoKamokuUp[GameForm.ZyugyoIndex][c] * 170 / 100 + GameForm.HumanFireNow[GameForm.HumanSceneHuman[1 + a]] / 2 - 2 + GameForm.Rndm(2);
													if (GameForm.Rndm(6) == 0)
													{
														gain += 3;
													}
												}
												else
												{
													fire = 1;
													// With fire but little room, the base is 3 in place
													// of the scaled rise, still plus half the fire,
													// minus 2.
													gain = 3 + GameForm.HumanFireNow[GameForm.HumanSceneHuman[1 + a]] / 2 - 2 + GameForm.Rndm(2);
													if (GameForm.Rndm(6) == 0)
													{
														gain += 3;
													}
												}
											}
											else if (zm >= 10)
											{
												// Without fire, room of 10 or more gives the rise
												// minus 1 plus Rndm(2), and 2 more when Rndm(8) is
												// 0. Less room gives Rndm(rise / 2 + 1), so rise 5
												// draws with Rndm(3).
												gain = GameForm.ZyugyoKamokuUp[GameForm.ZyugyoIndex][c] - 1 + GameForm.Rndm(2);
												if (GameForm.Rndm(8) == 0)
												{
													gain += 2;
												}
											}
											else
											{
												gain = GameForm.Rndm(GameForm.ZyugyoKamokuUp[GameForm.ZyugyoIndex][c] / 2 + 1);
											}
										}
										// These clamps keep the stat between 1 and 100: current 98
										// with gain 5 becomes gain 2.
										if (GameForm.ZyuminKamokuNow[GameForm.HumanZyumin[GameForm.HumanSceneHuman[1 + a]]][c] + gain > 100)
										{
											// 100は超えない
											gain = 100 - GameForm.ZyuminKamokuNow[GameForm.HumanZyumin[GameForm.HumanSceneHuman[1 + a]]][c];
										}
										if (GameForm.ZyuminKamokuNow[GameForm.HumanZyumin[GameForm.HumanSceneHuman[1 + a]]][c] + gain < 1)
										{
											// 1以下にならない
											gain = GameForm.ZyuminKamokuNow[GameForm.HumanZyumin[GameForm.HumanSceneHuman[1 + a]]][c] - 1;
										}
										// bestGain keeps the largest single gain across the subjects.
										// That value alone picks the reaction bubble below.
										if (bestGain <= gain)
										{
											bestGain = gain;
										}
										// The gain is added to the stat as a short and also stored
										// for this subject in HumanPlusPara as an sbyte.
										GameForm.ZyuminKamokuNow[GameForm.HumanZyumin[GameForm.HumanSceneHuman[1 + a]]][c] += (short)gain;

										GameForm.HumanPlusPara[GameForm.HumanSceneHuman[1 + a]][c] = (sbyte)gain;

										// Restarts the subject's gain marker at 1.
										GameForm.HumanSceneUpTime[1 + a][c] = 1;
									}
								}

								// 吹き出し
								b = GameForm.Rndm(100);
								// If fire was used on any subject, it takes priority: balloon 91,
								// the sound, and all of the current fire is spent. Otherwise, a
								// best gain of 4 or more, with Rndm(18) of 0 and EventCall[24]
								// above 0, starts fire for the student.
								if (fire == 1)
								{
									GameForm.HumanSceneFukiIndex[1 + a] = 91; // ファイアー
									apdat_.PlaySe(22);
									GameForm.CallHumanFireUse(GameForm.HumanSceneHuman[1 + a], GameForm.HumanFireNow[GameForm.HumanSceneHuman[1 + a]]);
								}
								else if (bestGain >= 4 && GameForm.Rndm(18) == 0 && GameForm.EventCall[24] > 0)
								{
									GameForm.CallHumanFireOn(GameForm.HumanSceneHuman[1 + a], 6, 3); // ファイアー6ターン
									GameForm.HumanSceneFukiIndex[1 + a] = 139; // ファイアー
									apdat_.PlaySe(22);
								}
								else if (bestGain >= 7)
								{
									// The remaining tiers go by bestGain at 7, 5, 3 and 1, each
									// splitting on the earlier Rndm(100) draw b at 50. A best gain
									// of 0 or less splits three ways at 33 and 66 and plays sound
									// 25.
									if (b < 50)
									{
										GameForm.HumanSceneFukiIndex[1 + a] = 102; // 幸せ
									}
									else
									{
										GameForm.HumanSceneFukiIndex[1 + a] = 68; // 余裕
									}
									apdat_.PlaySe(13);
								}
								else if (bestGain >= 5)
								{
									if (b < 50)
									{
										GameForm.HumanSceneFukiIndex[1 + a] = 49; // わかった
									}
									else
									{
										GameForm.HumanSceneFukiIndex[1 + a] = 58; // がんばる
									}
									apdat_.PlaySe(13);
								}
								else if (bestGain >= 3)
								{
									if (b < 50)
									{
										GameForm.HumanSceneFukiIndex[1 + a] = 104; // 理解できた
									}
									else
									{
										GameForm.HumanSceneFukiIndex[1 + a] = 57; // がんばる
									}
									apdat_.PlaySe(13);
								}
								else if (bestGain >= 1)
								{
									if (b < 50)
									{
										GameForm.HumanSceneFukiIndex[1 + a] = 24; // なんでも
									}
									else
									{
										GameForm.HumanSceneFukiIndex[1 + a] = 33; // 全力
									}
									apdat_.PlaySe(13);
								}
								else if (bestGain <= 0)
								{
									if (b < 33)
									{
										GameForm.HumanSceneFukiIndex[1 + a] = 85; // ドキ
									}
									else if (b < 66)
									{
										GameForm.HumanSceneFukiIndex[1 + a] = 59; // ガッツ
									}
									else
									{
										GameForm.HumanSceneFukiIndex[1 + a] = 106; // 今日もガンバ
									}
									apdat_.PlaySe(25);
								}
								// FukiTime -1 keeps the balloon up without counting down. FukiY is
								// -15 for slots 2 and 4, where a is odd, and 0 for slots 1 and 3.
								GameForm.HumanSceneFukiTime[1 + a] = -1;
								GameForm.HumanSceneFukiY[1 + a] = -15 * (a % 2);
							}
						}
					}
				}
				else if (GameForm.KadaiIndex >= 0)
				{
					// 宿題
					a = 1;
					// The homework branch works on slot 1 only, at fixed SceneTimeNow values: 21,
					// 71, 101 and SceneTimeMax + 20.
					if (GameForm.SceneTimeNow == 21)
					{
						b = GameForm.Rndm(100);
						if (b < 40)
						{
							// 授業先生
							GameForm.HumanSceneFukiIndex[a] = 48; // いただきます
						}
						else if (b < 80)
						{
							GameForm.HumanSceneFukiIndex[a] = 47; // 食べる
						}
						else
						{
							GameForm.HumanSceneFukiIndex[a] = 96; // おなかすいた
						}

						// 吹き出し
						GameForm.HumanSceneFukiMode[a] = 0;
						GameForm.HumanSceneFukiTime[a] = 30;
					}
					if (GameForm.SceneTimeNow == 71)
					{
						// At 71 a slot 1 person with fire shows balloon 91; otherwise a score bi
						// decides the balloon.
						if (GameForm.HumanFireNow[GameForm.HumanSceneHuman[a]] > 0)
						{
							GameForm.HumanSceneFukiIndex[a] = 91; // ファイアー
							GameForm.HumanSceneFukiMode[a] = 0;
							GameForm.HumanSceneFukiTime[a] = 30;

							apdat_.PlaySe(16);
						}
						else
						{
							// 美味さ判定
							int bi = GameForm.CallHumanKadaiPer(GameForm.HumanIndex, GameForm.KadaiIndex) - 10 + GameForm.Rndm(20);
							// bi is CallHumanKadaiPer for HumanIndex and the homework, minus 10,
							// plus Rndm(20). A value of 65 with a draw of 7 gives 62, which falls
							// in the tier from 50; the tiers start at 80, 50, 30 and 10.
							if (bi >= 80)
							{
								b = GameForm.Rndm(100);
								if (b < 50)
								{
									GameForm.HumanSceneFukiIndex[a] = 49; // 美味さ+3
								}
								else
								{
									GameForm.HumanSceneFukiIndex[a] = 112; // 美味さ+3
								}
							}
							else if (bi >= 50)
							{
								b = GameForm.Rndm(100);
								if (b < 33)
								{
									GameForm.HumanSceneFukiIndex[a] = 108; // 美味さ+2
								}
								else if (b < 66)
								{
									GameForm.HumanSceneFukiIndex[a] = 42; // 美味さ+2
								}
								else
								{
									GameForm.HumanSceneFukiIndex[a] = 97; // 美味さ+2
								}
							}
							else if (bi >= 30)
							{
								GameForm.HumanSceneFukiIndex[a] = 106; // 美味さ+1
							}
							else if (bi >= 10)
							{
								b = GameForm.Rndm(100);
								if (b < 85)
								{
									GameForm.HumanSceneFukiIndex[a] = 107; // 美味さ+0
								}
								else
								{
									GameForm.HumanSceneFukiIndex[a] = 99; // 美味さ+0
								}
							}
							else
							{
								b = GameForm.Rndm(100);
								if (b < 85)
								{
									GameForm.HumanSceneFukiIndex[a] = 37; // 美味さ-1
								}
								else
								{
									GameForm.HumanSceneFukiIndex[a] = 125; // 美味さ-1
								}
							}
							GameForm.HumanSceneFukiMode[a] = 0;
							GameForm.HumanSceneFukiTime[a] = 30;

							apdat_.PlaySe(16);
						}
					}
					if (GameForm.SceneTimeNow == 101)
					{
						// At 101 CallHumanFireUse is called with 100 for the slot 1 person.
						GameForm.CallHumanFireUse(GameForm.HumanSceneHuman[a], 100);
					}
					if (GameForm.SceneTimeNow == GameForm.SceneTimeMax + 20)
					{
						GameForm.HumanSceneFukiIndex[a] = 40; // 授業先生
						GameForm.HumanSceneFukiMode[a] = 0;
						// The closing balloon uses FukiTime -1, so it does not count down and
						// stays up.
						GameForm.HumanSceneFukiTime[a] = -1;
					}
				}
			}
		}
	}
}
