/*
 * Sets up one run of the level and drives it every frame. Start looks up scene objects and picks,
 * by ScenesId and the chosen hero, the boss prefabs, boss score window, looping background audio
 * and player prefab. It then calls LoadExp for shop upgrades and open tasks, builds the track
 * cells and spawns the player. Update first spawns and then removes the pre-instanced prefabs,
 * then takes either the running branch (timers, player, boss encounter, blinking) or the paused
 * branch (rebirth, lowered volume). Last, it eases the camera toward one of two framings. A
 * pending restart (isReTay) returns early from either branch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class csTempleRun : MonoBehaviour
{
	private void Start()
	{
		mListener = (AudioListener)FindObjectOfType(typeof(AudioListener));
		GetCameraObj = GameObject.Find("Main Camera");
		// The dead-line object is created at (0, -50, 20).
		Vector3 position = Vector3.zero;
		position.y -= 50f;
		position.z += 20f;
		BGGoSeeSource = null;
		DeathFriendsLine = (GameObject)Instantiate(YYGetPrefab("public/newDeadLine"), position, Quaternion.identity);
		// A looping background source is created only for scenes 3, 1 and 4, and only on high
		// quality. Otherwise BGGoSeeSource stays null, which Update checks before setting its
		// volume.
		if (ScenesId == 3)
		{
			if (PluginInterface.UseQualityHigh())
			{
				BGGoSeeAudio.AddComponent(typeof(AudioSource));
				BGGoSeeSource = (AudioSource)BGGoSeeAudio.GetComponent(typeof(AudioSource));
				BGGoSeeSource.clip = m_teshu1;
				BGGoSeeSource.volume = TempRunInfo.SoundVolume;
				BGGoSeeSource.loop = true;
				BGGoSeeSource.Play();
			}
		}
		else if (ScenesId == 1)
		{
			if (PluginInterface.UseQualityHigh())
			{
				BGGoSeeAudio.AddComponent(typeof(AudioSource));
				BGGoSeeSource = (AudioSource)BGGoSeeAudio.GetComponent(typeof(AudioSource));
				BGGoSeeSource.clip = m_teshu2;
				BGGoSeeSource.volume = TempRunInfo.SoundVolume;
				BGGoSeeSource.loop = true;
				BGGoSeeSource.Play();
			}
		}
		else if (ScenesId == 4 && PluginInterface.UseQualityHigh())
		{
			BGGoSeeAudio.AddComponent(typeof(AudioSource));
			BGGoSeeSource = (AudioSource)BGGoSeeAudio.GetComponent(typeof(AudioSource));
			BGGoSeeSource.clip = m_teshu3;
			BGGoSeeSource.volume = TempRunInfo.SoundVolume;
			BGGoSeeSource.loop = true;
			BGGoSeeSource.Play();
		}

		// GameObject.Find returns null for a missing name, so each named object must exist in the
		// scene or the GetComponent call throws.
		sF = (SmoothFollow)GameObject.Find("Main Camera").GetComponent(typeof(SmoothFollow));
		skyF = (skySmoothFollow)GameObject.Find("FarSenceNew").GetComponent(typeof(skySmoothFollow));
		ef = (efficet)GameObject.Find("texiao").GetComponent(typeof(efficet));
		jiuEf = (efficet)GameObject.Find("jiutexiao").GetComponent(typeof(efficet));
		rouEf = (efficet)GameObject.Find("routexiao").GetComponent(typeof(efficet));
		matiEf = (efficet)GameObject.Find("matitexiao").GetComponent(typeof(efficet));
		booksEf = (efficet)GameObject.Find("booksFe").GetComponent(typeof(efficet));

		groundLayerId = LayerMask.NameToLayer("ground");
		digital = (DigitalCreateDigital)GameObject.Find("createDigital").GetComponent(typeof(DigitalCreateDigital));
		isDidePanelCell = GameObject.Find("isDidePanel");

		// Publishes the panel through the shared TempRunInfo.
		TempRunInfo.isMainObject = isDidePanelCell;

		TempRunInfo.AddGameObjectList(button1);
		TempRunInfo.AddGameObjectList(button2);
		TempRunInfo.AddGameObjectList(button3);
		TempRunInfo.AddGameObjectList(button4);

		// Per-scene boss window: the encounter spans bossIntBattleMini to bossIntBattleMax, with
		// bossIntShow in the middle. For example, scene 1 uses 2400 to 2600 and shows at 2500.
		// Single.Parse throws if the stored best score is not numeric.
		if (ScenesId == 1)
		{
			chibiYan = YYGetPrefab("public/chibiDust");
			maxFenshu = System.Single.Parse(TempRunInfo.scoring.twomass.MaxScoring);
			m_BossPrefab = YYGetPrefab("public/Prefabs/CaoCaoBoss");
			bossIntBattleMini = 2400;
			bossIntBattleMax = 2600;
			bossIntShow = 2500;
			twoType = 9.5f;
		}
		else
			if (ScenesId == 2)
		{
			maxFenshu = System.Single.Parse(TempRunInfo.scoring.onemass.MaxScoring);
			bossIntBattleMini = 1600;
			bossIntBattleMax = 1800;
			bossIntShow = 1700;
			m_BossPrefab = YYGetPrefab("public/Prefabs/LvBuBoss");
			twoType = 9f;
		}
		else
			if (ScenesId == 3)
		{
			shuizhaiYan = YYGetPrefab("public/water_splash 1");
			maxFenshu = System.Single.Parse(TempRunInfo.scoring.threemass.MaxScoring);
			twoType = 9f;
			bossIntBattleMini = 3400;
			bossIntBattleMax = 3600;
			bossIntShow = 3500;
			m_BossPrefab = YYGetPrefab("public/Prefabs/XiaoQiaoBoss");
			m_BossThreeTwo = YYGetPrefab("public/Prefabs/DaQiaoBoss");
		}
		else
			if (ScenesId == 4)
		{
			maxFenshu = System.Single.Parse(TempRunInfo.scoring.fourmass.MaxScoring);
			bossIntBattleMini = 3900;
			bossIntBattleMax = 4100;
			bossIntShow = 4000;
			twoType = 9f;
			m_BossPrefab = YYGetPrefab("public/Prefabs/MengHuBoss");
		}

		// LoadExp parses maxFenshu again from the same scene's record, and also loads shop levels
		// and open tasks.
		LoadExp();

		playerName = TempRunInfo.playerName.Name;

		// An unlisted name leaves m_playerPrefab unchanged. isMen is only cleared here for the
		// three female heroes and keeps its prior value for the others.
		switch (TempRunInfo.playerName.Name)
		{
		case "guanyu":
			m_playerPrefab = YYGetPrefab("public/Prefabs/m_guanyu");
			break;
		case "zhangfei":
			m_playerPrefab = YYGetPrefab("public/Prefabs/m_zhangfei");
			break;
		case "zhaoyun":
			m_playerPrefab = YYGetPrefab("public/Prefabs/m_zhaoyun");
			break;
		case "diaochan":
			m_playerPrefab = YYGetPrefab("public/Prefabs/m_diaochan");
			isMen = false;
			break;
		case "lvbu":
			m_playerPrefab = YYGetPrefab("public/Prefabs/m_lvbu");
			break;
		case "caocao":
			m_playerPrefab = YYGetPrefab("public/Prefabs/m_caocao");
			break;
		case "daqiao":
			m_playerPrefab = YYGetPrefab("public/Prefabs/m_daqiao");
			isMen = false;
			break;
		case "xiaoqiao":
			m_playerPrefab = YYGetPrefab("public/Prefabs/m_xiaoqiao");
			isMen = false;
			break;
		case "menghuo":
			m_playerPrefab = YYGetPrefab("public/Prefabs/m_menghuo");
			break;
		}

		// Cells are built before the player is created.
		CreateCells();
		CreatePlayer(false);
	}

	/// <summary>
	/// Instantiates each listed prefab once, 1000 units along the camera's forward axis, then marks
	/// the step done even when the list is null. Update removes the copies on the following frame.
	/// </summary>
	private void PreInstance()
	{
		if (needPreInstance != null)
		{
			preInstancedObject = new GameObject[needPreInstance.Length];

			// Camera.mainCamera's forward direction, normalized and scaled to 1000, places the
			// copies far ahead of the camera.
			Vector3 pos = Camera.mainCamera.transform.TransformDirection(Vector3.forward).normalized * 1000;
			for (int i = 0; i < needPreInstance.Length; ++i)
			{
				preInstancedObject[i] = (GameObject)Instantiate(needPreInstance[i], pos, Quaternion.identity);
			}
		}

		m_isPreInstanced = true;
	}

	/// <summary>
	/// Requires preInstancedObject to be non-null; Update checks this before calling. Nulling the
	/// array afterwards keeps the load-finished block in Update from running again.
	/// </summary>
	private void DestroyPreInstanced()
	{
		for (int i = 0; i < preInstancedObject.Length; i++)
		{
			DestroyObject(preInstancedObject[i]);
		}
		preInstancedObject = null;
	}

	public void androidCallBackClick()
	{
		// Spawns the back-button prefab and gives it this game object.
		GameObject attacker = (GameObject)Instantiate(Resources.Load("public/android/AndriodBackWordPlay"));
		attacker.GetComponent<androidBackWordPlayGame>().csTempRun = gameObject;
		// With isCreateCellObstacle also true, this flag selects the paused branch of Update. A
		// timeScale of 0 makes Time.deltaTime 0, so every timer in Update stops advancing.
		isPlayGameControl = true;
		Time.timeScale = 0;
	}

	/// <summary>
	/// Reads shop upgrade levels for items "3" and "4" and checks whether usable item "6" is
	/// marked.
	/// </summary>
	public void UpdateShopPorpLevel()
	{
		for (int i = 0; i < TempRunInfo.shopPorp.porpUpLevelList.Count; i++)
		{
			ShopUpLevelItem ite = TempRunInfo.shopPorp.porpUpLevelList[i];
			if (ite.PorpId == "3")
			{
				// Item "3" levels 0 to 5 map to 10, 15, 20, 25, 30 and 40, set on both m_DistTime
				// and m_DistTimeState. An unlisted level leaves both unchanged.
				switch (ite.PorpLevel)
				{
				case "0":
					m_DistTime = 10;
					m_DistTimeState = 10;
					break;
				case "1":
					m_DistTime = 15;
					m_DistTimeState = 15;
					break;
				case "2":
					m_DistTime = 20;
					m_DistTimeState = 20;
					break;
				case "3":
					m_DistTime = 25;
					m_DistTimeState = 25;
					break;
				case "4":
					m_DistTime = 30;
					m_DistTimeState = 30;
					break;
				case "5":
					m_DistTime = 40;
					m_DistTimeState = 40;
					break;
				}
			}
			if (ite.PorpId == "4")
			{
				// Item "4" levels 0 to 5 map to 10 through 35 in steps of 5. The correction is
				// then subtracted, so level "2" gives 20 minus TRANSPARENT_TIME_CORRECTION.
				switch (ite.PorpLevel)
				{
				case "0":
					StateInvTime = 10f;
					break;
				case "1":
					StateInvTime = 15f;
					break;
				case "2":
					StateInvTime = 20f;
					break;
				case "3":
					StateInvTime = 25f;
					break;
				case "4":
					StateInvTime = 30f;
					break;
				case "5":
					StateInvTime = 35f;
					break;
				}
				StateInvTime -= TRANSPARENT_TIME_CORRECTION;
			}
		}

		for (int i = 0; i < TempRunInfo.shopPorp.usePorp.Count; ++i)
		{
			ShopUsePorpItem p = TempRunInfo.shopPorp.usePorp[i];
			// isAngerShock is only ever set true here, never cleared.
			if (p.PorpId == "6" && p.isUseNull == "1")
			{
				isAngerShock = true;
			}
		}
	}

	/// <summary>
	/// Rebuilds expInfo from scratch with only unreached tasks (isReach "0"): first the current
	/// scene's list, then the shared public list.
	/// </summary>
	private void LoadExp()
	{
		UpdateShopPorpLevel();
		isCreateCellObstacle = false;
		saveRunAngerSet = 0f;
		isAngerUse = false;
		expInfo = new List<orderKey>();
		// Scene 1 reads the "two" records and scene 2 the "one" records, matching the maxFenshu
		// sources in Start. Each scene raises one flag for its own task id (5, 2, 8 or 11).
		// int.Parse throws on a non-numeric id.
		if (ScenesId == 1)
		{
			maxFenshu = Single.Parse(TempRunInfo.scoring.twomass.MaxScoring);
			for (int i = 0; i < TempRunInfo.exp.twoscene.Count; ++i)
			{
				orderKey s = new orderKey();
				s = TempRunInfo.exp.twoscene[i];
				if (s.isReach == "0")
				{
					if (int.Parse(s.expId) == 5)
					{
						expid5 = true;
					}
					expInfo.Add(s);
				}
			}
		} else if (ScenesId == 2)
		{
			maxFenshu = Single.Parse(TempRunInfo.scoring.onemass.MaxScoring);
			for (int i = 0; i < TempRunInfo.exp.onescene.Count; ++i)
			{
				orderKey s = new orderKey();
				s = TempRunInfo.exp.onescene[i];
				if (s.isReach == "0")
				{
					if (int.Parse(s.expId) == 2)
					{
						expid2 = true;
					}
					expInfo.Add(s);
				}
			}
		} else if (ScenesId == 3)
		{
			maxFenshu = Single.Parse(TempRunInfo.scoring.threemass.MaxScoring);
			for (int i = 0; i < TempRunInfo.exp.threescene.Count; ++i)
			{
				orderKey s = new orderKey();
				s = TempRunInfo.exp.threescene[i];
				if (s.isReach == "0")
				{
					if (int.Parse(s.expId) == 8)
					{
						expid8 = true;
					}
					expInfo.Add(s);
				}
			}
		} else if (ScenesId == 4)
		{
			maxFenshu = Single.Parse(TempRunInfo.scoring.fourmass.MaxScoring);
			for (int i = 0; i < TempRunInfo.exp.fourscene.Count; ++i)
			{
				orderKey s = new orderKey();
				s = TempRunInfo.exp.fourscene[i];
				if (s.isReach == "0")
				{
					if (int.Parse(s.expId) == 11)
					{
						expid11 = true;
					}
					expInfo.Add(s);
				}
			}
		}
		
		for (int i = 0; i < TempRunInfo.exp.publicscene.Count; ++i)
		{
			orderKey s = new orderKey();
			s = TempRunInfo.exp.publicscene[i];
			if (s.isReach == "0")
			{
				// Any unreached public task is added, whether or not its id raises one of the
				// listed flags.
				switch (int.Parse(s.expId))
				{
				case 13:
					expid13 = true;
					break;
				case 14:
					expid14 = true;
					break;
				case 15:
					expid15 = true;
					break;
				case 19:
					expid19 = true;
					break;
				case 20:
					expid20 = true;
					break;
				case 21:
					expid21 = true;
					break;
				case 24:
					expid24 = true;
					break;
				}
				expInfo.Add(s);
			}
		}
	}
	
	public void openDust()
	{
		// Activates the dust object only when it is inactive.
		if (!bust.active)
			NGUITools.SetActive(bust,true);
	}
	
	public void goPlay()
	{
		// Restores the run clip only when the player is neither sliding nor jumping, so those
		// animations are not cut off.
		if (m_player != null && m_playerSlide <= 0 && !isPlayerJump)
		{
			m_player.animation.Play("run");
		}
	}
	
	private void Update()
	{
		// Debug tilt: A and D move DEBUG_TILT by 40 per second, clamped to [-10, 10], so holding A
		// for 0.1 s gives 4. Releasing either key resets it to 0.
		if (DEBUG_MODE)
		{
			if (Input.GetKey(KeyCode.A))
			{
				DEBUG_TILT += 40 * Time.deltaTime;
				if (DEBUG_TILT > 10)
				{
					DEBUG_TILT = 10;
				}
			} else if (Input.GetKey(KeyCode.D))
			{
				DEBUG_TILT -= 40 * Time.deltaTime;
				if (DEBUG_TILT < -10)
				{
					DEBUG_TILT = -10;
				}
			}
			
			if (Input.GetKeyDown(KeyCode.Z))
			{
				TempRunInfo.androidIsCallBackCommand();
			}
			
			if (Input.GetKeyUp(KeyCode.A))
			{
				DEBUG_TILT = 0;
			}
			if (Input.GetKeyUp(KeyCode.D))
			{
				DEBUG_TILT = 0;
			}
		}
		
		if (!isloading)
		{
			if (needPreInstance != null)
			{

			}
			
			// Loading takes two frames: the first calls PreInstance, and the next destroys the
			// copies, closes the load info and starts the timer display.
			if (m_isPreInstanced)
			{
				if (preInstancedObject != null)
				{
					DestroyPreInstanced();
					Debug.Log("Load ok!!!!!!");
					TempRunInfo.CloseLoadInfo();
					digital.CreateStatTime();
				}
			} else
			{
				PreInstance();
			}
		}
		
		// After the death delay runs out, the delay is re-armed from didePlayTime and the stored
		// death arguments are replayed.
		if (isplayDide)
		{
			DidedelayTime -= Time.deltaTime;				
			if (DidedelayTime <= 0)
			{
				DidedelayTime = didePlayTime;
				m_player.animation.Play("run");
				isplayDide = false;
				isDidePlayAnimation(_UpWardForce,_IsLandMine,_ClipAudio);
			}
		}
		
		// Running branch: taken unless both isPlayGameControl and isCreateCellObstacle are true.
		if (!isPlayGameControl || !isCreateCellObstacle)
		{
			if (isStatePlayRedTime && !playNewBloodSee.isCreateAnimation)
			{
				playNewBloodSee.playAnimationBlue();
				isStatePlayRedTime = false;
			}
			
			if (isNewBieGuide)
			{
				isCreateNewBieGui = true;
			}
			
			if (TempRunInfo.isStopPlayGame && !isPlayGameControl)
			{
				TempRunInfo.isStopPlayGame = false;
			}
			
			isPause = false;

			// Volumes are restored from their saved values every frame, which undoes the 0.3
			// reduction made when pausing.
			TempRunInfo.SoundVolume = TempRunInfo.linshiSond;
			SeeCanCamer.volume = TempRunInfo.MusicVolume;
			if (BGGoSeeSource != null)
			{
				BGGoSeeSource.volume = TempRunInfo.SoundVolume;
			}
			if(m_player!= null)
			{
				m_playHouseRun.volume = TempRunInfo.SoundVolume;
				if (m_player.rigidbody.isKinematic)
				{
					m_player.rigidbody.isKinematic = false;
				}

				if (isPlayGameControl && !cellSetPlay.getDustStust() && !isPlayerJump)
				{
					cellSetPlay.openDust();
				}
				
				// isPusspor is consumed only once (isOnePlay); openClickButton is called every
				// frame regardless.
				if (digital.isPusspor)
				{
					if (!isOnePlay)
					{
						isOnePlay = true;
						digital.openClickButton();
						digital.isPusspor = false;
					}
				}
				digital.openClickButton();
			}
			
			// Waits until more than 2 s have built up, resets the cell counters and restarts
			// through retayContNow. The return skips the rest of Update, including the camera. The
			// timer is left at 5, not 0.
			if (isReTay)
			{
				m_resetTimer += Time.deltaTime;
				if (m_resetTimer > 2f)
				{
					m_resetTimer = 5f;
					nextCellNumber = 0;
					playerCellNumber = 0;
					isStopCreate = false;
					isTurnNow = false;
					retayContNow();
					isReTay = false;
				}
				return;
			}
			
			// The boom flag clears itself about 0.1 s after being set.
			if (isBoom)
			{
				boomTime += Time.deltaTime;
				if (boomTime >= 0.1f)
				{
					boomTime = 0;
					isBoom = false;
				}
			}

			UpdatePlayer();
			
			// Boss encounter sequence: when createBossImageTime reaches 0, the encounter image is
			// shown. More than 1 s later, the boss battle starts on bossSet.
			if (createBossImageTime > 0f)
			{
				createBossImageTime -= Time.deltaTime;
				if (createBossImageTime <= 0f)
				{
					TempRunInfo.playEncounterBossImage();
					createBossImageTime = 0f;
					isCreateEncounterBoss = true;
				}
			}
			
			if (isCreateEncounterBoss)
			{
				createEncounterBossTime += Time.deltaTime;
				if (createEncounterBossTime > 1f)
				{
					isEncountOpenStartBoss = true;
					isCreateEncounterBoss = false;
					createEncounterBossTime = 0f;
					bossSet.BossBattleStater = true;
				}
			}

			if (m_player != null)
			{
				CreateNewCellsIfNeeded(false, false);
				
				if (isInjured)
				{
					InjuredTime -= Time.deltaTime;
					if (InjuredTime < 0)
					{
						if (m_playerSlide <= 0f && !isPlayerJump && !m_player.animation.IsPlaying("myDide"))
						{
							m_player.animation.Play("run");
						}
						isInjured = false;
						sF.isSmer = false;
						ismat = false;
					}
				}
				// The first frame the BossBattle clip plays only raises the flag; timing starts on
				// the next frame. After 0.6 s the kill reward is added once, and after 1 s the run
				// clip resumes and the flags reset.
				if(m_player.animation.IsPlaying("BossBattle") && !BossBattle)
				{
					BossBattle = true;
				}
				else if(BossBattle)
				{
					BossBattleTime += Time.deltaTime;
					if(!attackBossNow && BossBattleTime > 0.6f)
					{
						attackBossNow = true;
						AddBattleKillPorp();
					}
					if(BossBattleTime > 1f)
					{
						m_player.animation.Play("run");

						BossBattle = false;
						attackBossNow = false;
						BossBattleTime = 0f;
					}
				}

				// Once claerTime drops below 0, the effect list is emptied on every frame while
				// isBattleEffectsPlay stays true.
				if (isBattleEffectsPlay)
				{
					claerTime -= Time.deltaTime;
					if (claerTime < 0)
					{
						for (int i = 0; i < battleEffic.Count; ++i)
						{
							YYDestroy(battleEffic[i]);
						}
						battleEffic.Clear();
					}
				}
				
				// When invincibility time is spent, clierHorstKey and the resets run every frame.
				if (inInvTime > 0f)
				{
					inInvTime -= Time.deltaTime;
				} else
				{
					clierHorstKey();
					matiEf.isWu = false;
					inInvTime = 0f;
					isTrfficInvincible = false;
				}
				
				// Blinking: the renderers toggle each time swinkTime passes swinkTimeTrue. A third
				// renderer is used only for the four heroes listed.
				if (Twinkle)
				{
					TwinkleTime -= Time.deltaTime;
					swinkTime += Time.deltaTime;
					if (swinkTime > swinkTimeTrue)
					{
						if (!changeShard)
						{
							playerMeshRender.enabled = false;
							playerMeshWapRender.enabled = false;
							if (playerName == "diaochan" || playerName == "xiaoqiao" || playerName == "daqiao" || playerName == "caocao")
							{
								playerMeshTwoRender.enabled = false;
							}
							changeShard = true;
						} else
						{
							playerMeshRender.enabled = true;
							playerMeshWapRender.enabled = true;
							if (playerName == "diaochan" || playerName == "xiaoqiao" || playerName == "daqiao" || playerName == "caocao")
							{
								playerMeshTwoRender.enabled = true;
							}
							changeShard = false;
						}
						swinkTime = 0;
					}
					
					// When blinking ends, the renderers are forced visible, TwinkleTime is
					// re-armed to 2 s, and invincibility is changed unless isInvincible is set.
					if (TwinkleTime <= 0)
					{
						playerMeshRender.enabled = true;
						playerMeshWapRender.enabled = true;
						if (playerName == "diaochan" || playerName == "xiaoqiao" || playerName == "daqiao" || playerName == "caocao")
						{
							playerMeshTwoRender.enabled = true;
						}
						TwinkleTime = 2;
						if (!isInvincible)
						{
							CreateChangeInvincible(false);
						}
						Twinkle = false;
					}
				}
			}
		} else
		{
			// Paused branch: mirrors the pause into TempRunInfo.isStopPlayGame.
			if (!TempRunInfo.isStopPlayGame && isPlayGameControl)
			{
				TempRunInfo.isStopPlayGame = true;
			}
			
			if (m_player != null)
			{
				if (isOpenUseBeborn || isCreateNewBieGui)
				{
					if (isDead && !isBeRebornTime)
					{
						// && binds tighter than ||, so this reads (no blood and no line animation)
						// or the newbie guide is active.
						if (!playerBlaod.isPlayBlood && !killerRun.isPlayLineAinmation || isNewBieGuide)
						{
							sF.isSmer = false;
							InjuredTime = 0f;
							isInjured = false;
							isCreateCellObstacle = true;
							if (!isNewBieGuide)
							{
								updateAddBlood(true);
								isBeReborn = false;
								isOpenUseBeborn = false;
								killerRun.playBeRebornSetActive();
							} else
							{

							}
							isBeRebornTime = true;
							// Dying during a boss battle cancels it and returns the digit panel to
							// its general state.
							if (isBossBattle && isCreateBossImg)
							{
								isNotUseBeborn = true;
								isBossBattle = false;
								BossTimeDigital = 1f;
								publicLookChange = false;
								isBossBattleChangeCamera = false;
								digital.DigitalPanelGeneral(1);
								stateBattleBossKill = false;
								isStateBoss = false;
								isCreateITitle = false;
							}
						}
					}
				}
				
				// isPause makes this run once per pause. It clears battle effects, freezes the
				// rigidbody and stops animation, and lowers the music and sound volumes by 0.3,
				// which the running branch later restores.
				if (!isDead && !isPause)
				{
					for (int i = 0; i < battleEffic.Count; ++i)
					{
						Destroy(battleEffic[i]);
					}
					battleEffic.Clear();
					isPause = true;
					SeeCanCamer.volume -= 0.3f;
					m_player.rigidbody.isKinematic = true;
					m_player.animation.Stop();
					TempRunInfo.SoundVolume -= 0.3f;
					isPassPause = false;

					cellSetPlay.clearDust();
					playGameCon = 0;
					digital.CloseClickButton();
					if (BGGoSeeSource != null)
					{
						BGGoSeeSource.volume = TempRunInfo.SoundVolume;
					}
					if(m_player!= null)
					{
						m_playHouseRun.volume = TempRunInfo.SoundVolume;
					}
				}
				
				// During the rebirth window the world keeps moving: the boss advances 16 units per
				// second, and the player and cells update.
				if (isBeRebornTime)
				{
					UpdateBossPos(16f * Time.deltaTime);
					beTime += Time.deltaTime;
					UpdatePlayer();
					CreateNewCellsIfNeeded(false, false);
					// After CassTime, collision, gravity and renderers come back, and a 2 s blink
					// with invincibility starts.
					if (beTime > CassTime)
					{
						isBeRebornTime = false;
						m_player.animation.Play("run");
						digital.CreateStatTime();
						IsNotForWord = false;
						beTime = 0;
						playerCapsule.enabled = true;
						m_player.rigidbody.useGravity = true;
						playerMeshRender.enabled = true;
						playerMeshWapRender.enabled = true;
						if (playerName == "diaochan" || playerName == "xiaoqiao" || playerName == "daqiao" || playerName == "caocao")
						{
							playerMeshTwoRender.enabled = true;
						}
						TwinkleTime = 2;
						Twinkle = true;
						CreateChangeInvincible(true);
						isDead = false;
					}
				}
			}
			
			if (isReTay)
			{
				m_resetTimer += Time.deltaTime;
				if (m_resetTimer > 2f)
				{
					m_resetTimer = 5f;
					nextCellNumber = 0;
					playerCellNumber = 0;
					isStopCreate = false;
					isTurnNow = false;
					retayContNow();
					isReTay = false;
				}
				return;
			}
		}

		if (m_player != null)
		{
			// Scene 4 starts once in the wide right-side framing (distance 10, height 3.8, offset
			// 5.4). Scenes 1 to 3 start centred on m_lookObject.
			if (ScenesId == 4 && !ChangeSeeCard && !ChangeSeeTrue)
			{
				sF.target = m_lookObjectRight.transform;
				seeInLookObject = false;
				sF.distance = 10f;
				sF.height = 3.8f;
				sF.RightNumber = 5.4f;
				ChangeSeeIn = false;
				ChangeSeeCard = false;
				ChangeSeeTrue = true;
				isStatePrintRunBest = true;
				isInvincibleSeePrint = true;
				isClierCellSee = true;
				isCreateStateChangeSeeCell = true;
			} else if (ScenesId == 1 || ScenesId == 2 || ScenesId == 3)
			{
				if (!ChangeSeeCard && !ChangeSeeTrue)
				{
					sF.target = m_lookObject.transform;
					seeInLookObject = true;
					ChangeSeeIn = true;
					ChangeSeeCard = true;
					ChangeSeeTrue = false;
				}
			}

			sF.turnLeftLook = m_player.transform;
			sF.speed = m_playerRunSpeed * (Time.deltaTime * 0.1f);
			// Wide framing (ChangeSeeCard false, ChangeSeeTrue true) eases distance up to 10 at 4
			// per second and height up to 3.8 at 1.5 per second, so distance 4 takes 1.5 s to
			// reach 10. Clearing isInvincibleSeePrint switches to the close framing.
			if (!ChangeSeeCard && ChangeSeeTrue && !InvincibleChangeSee && !isBossBattle)
			{
				bool ss1 = false;
				bool ss2 = false;
				if (sF.distance < 10)
				{
					sF.distance += 4f * Time.deltaTime;
				} else
				{
					sF.distance = 10f;
					ss1 = true;
				}
				if (sF.height < 3.8f)
				{
					sF.height += 1.5f * Time.deltaTime;
				} else
				{
					sF.height = 3.8f;
					ss2 = true;
				}
				sF.RightNumber = 5.4f;
				if (ss1 && ss2 && ChangeSeeInSet)
				{
					ChangeSeeIn = false;
					ChangeSeeInSet = false;
					publicLookChange = false;
				}
				if (!isInvincibleSeePrint)
				{
					m_lookObjectRight.GetComponent<ChangeSeeObjectScripte>().stateChange = true;
					publicLookChange = true;
					ChangeSeeTrue = false;
					ChangeSeeCard = true;
				}
			}
			
			// Close framing eases distance down to 4. Height falls at 1.5 per second to
			// m_defaultCameraHeight, or with InvincibleUpdateSpeed rises only 0.01 per second
			// toward it. Setting isInvincibleSeePrint switches back to the wide framing.
			if (ChangeSeeCard && !ChangeSeeTrue && !InvincibleChangeSee && !isBossBattle)
			{
				bool ss1 = false;
				bool ss2 = false;
				if (sF.distance > 4)
				{
					sF.distance -= 4f * Time.deltaTime;
				} else
				{
					sF.distance = 4f;
					ss1 = true;
				}
				if (sF.height > m_defaultCameraHeight &&
				    !InvincibleUpdateSpeed)
				{
					sF.height -= 1.5f * Time.deltaTime;
				} else if (InvincibleUpdateSpeed)
				{
					if (sF.height < m_defaultCameraHeight)
					{
						sF.height += 0.01f * Time.deltaTime;
					} else
					{
						sF.height = m_defaultCameraHeight;
						ss2 = true;
					}
				} else
				{
					sF.height = m_defaultCameraHeight;
					ss2 = true;
				}
				sF.RightNumber = 0f;
				if (ss1 && ss2 && ChangeSeeInSet)
				{
					ChangeSeeIn = true;
					ChangeSeeInSet = false;
					publicLookChange = false;
				}
				if (isInvincibleSeePrint)
				{
					m_lookObject.GetComponent<ChangeSeeObjectScripte>().stateChange = true;
					publicLookChange = true;
					ChangeSeeTrue = true;
					ChangeSeeCard = false;
				}
			}
			
			// isChangeSee clears itself after 20 s.
			if (isChangeSee)
			{
				changeSeeTimer += Time.deltaTime;
				if (changeSeeTimer >= 20f)
				{
					isChangeSee = false;
					changeSeeTimer = 0f;
				}
			}
		}
	}
	
	/// <summary>
	/// Makes all of the player's renderers visible again, including the third one for the four
	/// listed heroes.
	/// </summary>
	public void createChangePlayEnd()
	{
		playerMeshRender.enabled = true;
		playerMeshWapRender.enabled = true;
		if (playerName == "diaochan" || playerName == "xiaoqiao" || playerName == "daqiao" || playerName == "caocao")
		{
			playerMeshTwoRender.enabled = true;
		}
	}
	
	/// <summary>
	/// Destroys the models of the first 10 cells and removes them from the list. The list must hold
	/// at least 10 cells.
	/// </summary>
	private void DeleteMyCellsTEN()
	{
		for (int i = 0; i < 10; ++i)
		{
			YYDestroy(m_cells[i].CellModel);
		}
		m_cells.RemoveRange(0, 10);
	}

	/// <summary>
	/// Retargets the camera to the centre (true) or right (false) look object and arms
	/// ChangeSeeInSet for the easing code in Update.
	/// </summary>
	public void ChangeSeeLookObject(bool taik)
	{
		seeInLookObject = taik;
		if (taik)
		{
			sF.target = m_lookObject.transform;
			sF.isSmer = false;
			ChangeSeeInSet = true;
		} else
		{
			sF.target = m_lookObjectRight.transform;
			ChangeSeeInSet = true;
			sF.isSmer = false;
		}
	}
	
	/// <summary>
	/// Registers this object as TempRunInfo's current command object and destroys the player.
	/// Update then waits 2 s before calling retayContNow.
	/// </summary>
	public void reTayrPlayGame()
	{
		isReTay = true;
		TempRunInfo.CurrentCommanndObject = gameObject;
		YYDestroy(m_player);
	}
	
}
