/*
 * Advances one frame of the player's run. It uses Time.deltaTime throughout and returns early on
 * some jump presses, so it is meant to be called once per frame. The food-store threshold is
 * updated on every call; the rest runs only for the player. Within that part, the steps run in
 * this order: dead-state revival placement, the attack effect and its sounds, the speed ramp, the
 * boss approach, countdown and camera return with the boss-kill task rewards, invincibility, and
 * the theme-change timer. Input then sets m_playerNextDirection, m_playerSlide and the jump state.
 * Turning, movement, tilt and the distance, task and score counters follow last. All steps share
 * the partial class's fields, so a later step sees what an earlier step set in the same frame.
 */
using UnityEngine;
using System;

using JalriTo.Board;

 public partial class csTempleRun : MonoBehaviour
{
	/// <summary>
	/// Reads and writes only fields of the partial class; it has no parameters or return value. A
	/// jump press that fails the height check below returns from the middle of the method, which
	/// skips every step after the jump block for that frame.
	/// </summary>
	private void UpdatePlayer()
	{	
				
		// The food-store threshold grows by a step that is itself multiplied by 1.2 on each
		// trigger, so triggers get further apart. Example with a threshold of 500 and a step of
		// 500: passing 500 sets the threshold to 1000, the step to 600 and
		// m_nextDistanceFoodFinally to 900. The next trigger is at 1000, which sets the threshold
		// to 1600, the step to 720 and the final mark to 1500. The step is truncated to int when
		// it is added.
		if (m_distanceRun > m_nextDistanceFoodStore)
		{
			// This is a flag set to 1, not a running count, so crossing several thresholds before
			// it is consumed still leaves just 1.
			m_foodStored = 1;
			m_nextDistanceFoodStore += (int)m_nextDistanceFoodStep;
			m_nextDistanceFoodStep *= 1.2f;
			m_nextDistanceFoodFinally = m_nextDistanceFoodStore - 100;
		}
		
		// All player handling below is skipped when isplayer is false; only the food-store
		// threshold above still advances.
		if(isplayer)
		{
			
		//当前角色死亡 没有重生界面时 更新摄像头
		if(m_player == null && isDead)
		{
			// sF's target and turnLeftLook are cleared only when neither the revive screen nor the
			// newbie guide is active. shakeCamera(true) runs in either case.
			if(!isOpenUseBeborn&&!isNewBieGuide)
			{
			sF.target=null;
			sF.turnLeftLook=null;
			}
				// With m_player gone, this branch only touches sF and the shake; none of the
				// movement code below runs, because it lives in the else branch.
				shakeCamera(true);
		}

		else
		{
			// Revival placement runs every frame while the player is dead but still present, and
			// only when the revive offer or the newbie-guide creation flag is set.
			if(isDead && m_player != null)
			{
				// Each step in this block repeats every frame while the flags hold, so the player
				// is pinned to the rebuilt position until the dead state is cleared.
				if(isOpenUseBeborn||isCreateNewBieGui)
				{
					// Velocity is zeroed and gravity turned off before the transform is moved, so
					// the body does not keep falling from the place it died. This is skipped for
					// kinematic bodies.
					if(m_player.rigidbody.useGravity && !m_player.rigidbody.isKinematic)
					{
						m_player.rigidbody.velocity = new Vector3(0, 0, 0);
						m_player.rigidbody.useGravity = false;
					}

					//碰撞体掉不使用
					playerCapsule.enabled = false;
					// The revive position is the current cell's position with only y replaced.
					// Bridge cells and other cells use separate per-scene heights. A ScenesId
					// outside 1 to 4 keeps the cell's own y.
					Vector3 beforeDeadPos = m_playerCell.CellPosition;
					shakeCamera(true);
					if(m_playerCell.CellTheme == enCellTheme.Bridge)
					{
						if(ScenesId==1)
						{
							beforeDeadPos.y= 2.31f;
						}
						else if(ScenesId==2)
						{
							beforeDeadPos.y= 3.78f;
						}
						else if(ScenesId==3)
						{
							beforeDeadPos.y= 3.7f;
						}
						else if(ScenesId==4)
						{
							beforeDeadPos.y= 3.77f;
						}
					}
					else
					{
						if(ScenesId==1)
						{
							beforeDeadPos.y= 0.95f;
						}
						else if(ScenesId==2)
						{
							beforeDeadPos.y= 0.85f;
						}
						else if(ScenesId==3)
						{
							beforeDeadPos.y= 1.25f;
						}
						else if(ScenesId==4)
						{
							beforeDeadPos.y= 0.85f;
						}
					}
					
					//修正复活后位置
					m_player.transform.position = beforeDeadPos;
					// The cell direction is copied first. For one-way cells it is the final
					// answer; two-way cell values are narrowed to one heading by the switch below.
					m_playerNextDirection = m_playerCell.CellDirection;
						if(m_player.rigidbody.useGravity && !m_player.rigidbody.isKinematic){
							m_player.rigidbody.velocity = new Vector3(0, 0, 0);
						}
					// Only the four two-way direction values need resolving; single directions
					// already name a heading.
					if( m_playerNextDirection == enCellDir.EastWest || 
						m_playerNextDirection == enCellDir.NorthSouth ||
						m_playerNextDirection == enCellDir.SouthNorth ||
						m_playerNextDirection == enCellDir.WestEast)
					{

                        // If the player is not already moving along the cell's axis, the heading
                        // becomes West for the east–west pair or North for the north–south pair.
                        // The last cell in m_cells is rewritten to match, so m_cells must be
                        // non-empty here. If the player is already on that axis, both stay
                        // unchanged.
                        switch (m_playerCell.CellDirection)
                        {
                            case enCellDir.EastWest:
                                if (m_playerDirection != enCellDir.East && m_playerDirection != enCellDir.West)
                                {
                                    m_playerNextDirection = enCellDir.West;
                                    m_cells[m_cells.Count - 1].CellDirection = enCellDir.West;
                                }
                                break;
                            case enCellDir.NorthSouth:
                                if (m_playerDirection != enCellDir.South && m_playerDirection != enCellDir.North)
                                {
                                    m_playerNextDirection = enCellDir.North;
                                    m_cells[m_cells.Count - 1].CellDirection = enCellDir.North;
                                }
                                break;
                            case enCellDir.SouthNorth:
                                if (m_playerDirection != enCellDir.South && m_playerDirection != enCellDir.North)
                                {
                                    m_playerNextDirection = enCellDir.North;
                                    m_cells[m_cells.Count - 1].CellDirection = enCellDir.North;
                                }
                                break;
                            case enCellDir.WestEast:
                                if (m_playerDirection != enCellDir.East && m_playerDirection != enCellDir.West)
                                {
                                    m_playerNextDirection = enCellDir.West;
                                    m_cells[m_cells.Count - 1].CellDirection = enCellDir.West;
                                }
                                break;
                        }
						// isStopCreate is cleared only after a two-way cell has been resolved.
						isStopCreate = false;
					}
					// IsNotForWord switches movement below to a fixed 8 units per second. It also
					// makes the frame skip the normal block of velocity, tilt, distance, task and
					// score updates; position is then applied only when isBeRebornTime is set.
					IsNotForWord = true;
				}
			}
			
			// effec stays null when isBattleEffectsPlay is already true; it is only used inside
			// the spawn block, which then does not run.
			GameObject effec = null;
			// The attack animation only counts down while the player is on the ground and not
			// sliding, so a jump or slide pauses battleTime.
			if(isPlayingAnm&&!isPlayerJump&&m_playerSlide <= 0)
			{
				if(!isBattleEffectsPlay)
				{
					// The prefab is loaded only when a new effect is about to be spawned this
					// frame.
					effec =YYGetPrefab("public/Prefabs/battleEffects");
				}
				// Both timers count down by real frame time, so battleTime is a duration in
				// seconds set elsewhere.
				battleTime -= Time.deltaTime;
				wavAudioTime -= Time.deltaTime;
				// Each time wavAudioTime runs out, wWavin flips and the other of the two waving
				// clips is played, so they alternate every 0.3 s. wWavin still flips when the
				// high-quality check or mainSource fails; only the sound and the timer reset are
				// skipped. The timer then stays at or below zero and flips again on the next
				// frame.
				if(isPlayingAnm && wavAudioTime <= 0) 
				{
					wWavin = !wWavin;
					
         			if ( PluginInterface.UseQualityHigh() && mainSource)
					{
                            if (wWavin == true)
                            {
                                mainSource.PlayOneShot(m_Waving1, TempRunInfo.SoundVolume);
                                wavAudioTime = 0.3f;
                            }
                            else
                            {
                                mainSource.PlayOneShot(m_Waving2, TempRunInfo.SoundVolume);
                                wavAudioTime = 0.3f;
                            }
                        }
					
				}
				// When battleTime reaches zero, the run animation resumes and isPlayingAnm is
				// cleared, which routes the next effect to the other prefab.
				if (battleTime <= 0) 
				{
					m_player.animation.Play("run");
					isPlayingAnm = false;
				}
			}
			else
			{
				if(!isBattleEffectsPlay)
				{
					// The other prefab is used whenever the attack animation is not running, or
					// the player is jumping or sliding.
					effec =YYGetPrefab("public/Prefabs/enBattleEffec");
				}
			}
			/**********************上下摇摆效果***********************************/			
			if(!isBattleEffectsPlay)
			{
				// Setting isBattleEffectsPlay makes this spawn and the prefab loads above skip on
				// the following frames while it stays true.
				claerTime = 0.3f;
				isBattleEffectsPlay = true;
				// Every one of the four paths below assigns effectRotation, so this starting value
				// is never used for the spawn.
				Quaternion effectRotation = new Quaternion (0, 0,0,0);
				Vector3 effectPos = m_player.transform.position;
				// The tilt angle is drawn from 20 to 60 degrees and the effect is raised one unit
				// above the player's feet.
				float effectAngle = UnityEngine.Random.Range(20f,60f);
				
				effectPos.y ++;
				
                // The integer Random.Range(0, 10) returns 0 to 9, so "> 5" holds for 6 to 9. That
                // is a 40% chance to mirror the angle, and at the next check a 40% chance of the
                // +0.4 side offset versus 60% for −0.4.
                if (UnityEngine.Random.Range(0, 10) > 5)
                {
				    effectAngle *=-1;
                }
                if (UnityEngine.Random.Range(0, 10) > 5)
                {
					// The effect is placed 4 units ahead along the heading and 0.4 units to one
					// side. Heading north or south, it is offset on x and rolled about z; heading
					// east or west, it is offset on z and rotated about x. Any heading that is not
					// East falls to the −4 x case.
					if(m_playerDirection == enCellDir.North || m_playerDirection == enCellDir.South)
					{
						effectPos.x +=0.4f;
						
						if(m_playerDirection == enCellDir.North)
						{
							effectPos.z +=4;
						}
						else
						{
							effectPos.z -=4;
						}
						effectRotation = Quaternion.Euler(0,0,effectAngle);
					}
					else
					{
						effectPos.z +=0.4f;
						if(m_playerDirection == enCellDir.East)
						{
							effectPos.x +=4;
						}
						else
						{
							effectPos.x -=4;
						}
						effectRotation = Quaternion.Euler(effectAngle,0,0);
					}
				}
				else
				{
							
					if(m_playerDirection == enCellDir.North || m_playerDirection == enCellDir.South)
					{
						effectPos.x -=0.4f;
						
						if(m_playerDirection == enCellDir.North)
						{
							effectPos.z +=4;
						}
						else
						{
							effectPos.z -=4;
						}
						effectRotation = Quaternion.Euler(0,0,effectAngle);
					}
					else
					{
						effectPos.z -=0.4f;
						if(m_playerDirection == enCellDir.East)
						{
							effectPos.x +=4;
						}
						else
						{
							effectPos.x -=4;
						}
						effectRotation = Quaternion.Euler(effectAngle,0,0);
					}
				}
				
				
				// The new instance is kept in battleEffic so other code can find it later.
				GameObject newEf =YYInstantiate(effec, effectPos, effectRotation);
				battleEffic.Add(newEf);
			}
			/**************刷新玩家移动速度**********************/
			float disSpeed = 0;
			/**************速度的百分比设定**********************/
			PercentSetinfo pstinfo = GetPercentSet(m_percentSpeed);
			
			// The speed ramp applies only past the setting's distance and while the run speed is
			// below its target. disSpeed is recomputed each frame from the current speed, so the
			// gap closes exponentially at 1/7 per second. After timerSpeed reaches 7 s the speed
			// snaps to the target. Example: from 13.5 toward 20, about 37% of the 6.5 gap (2.4)
			// remains after 7 s, so the speed jumps from about 17.6 to 20.
			if(pstinfo!=null&&m_distanceRun > pstinfo.distance&& m_playerRunSpeed < pstinfo.percent)
			{
				disSpeed = (pstinfo.percent - m_playerRunSpeedNow)/7;
				m_playerRunSpeed += disSpeed * Time.deltaTime;
				
				timerSpeed += Time.deltaTime;
				if(timerSpeed >= 7)
				{
					m_playerRunSpeed = pstinfo.percent;
				}
			}
			
			// m_playerRunSpeedNow feeds the next frame's ramp step.
			m_playerRunSpeedNow = m_playerRunSpeed;
			/************boss在100米之前的创建准备********************/
			/*参数见入口脚本*/
			if(m_distanceRun > bossIntBattleMini -100 && m_distanceRun <bossIntBattleMini  && !isNotUseBeborn)
			{
				// isCreateITitle is raised only in the 100 units before bossIntBattleMini, unless
				// isNotUseBeborn is set.
				isCreateITitle = true;
			}
			
			
		// This whole block repeats every frame while the distance is inside the boss window and
		// isStateBoss is false.
		if(m_distanceRun > bossIntBattleMini &&m_distanceRun < bossIntBattleMax 
			&& !isStateBoss && !isNotUseBeborn)
		{
			// An active first-look change on m_lookObject is stopped; otherwise the view change is
			// started with isInvincibleChangeSee(true).
			if(publicLookChange && sF.target == m_lookObject)
			{
				m_lookObject.GetComponent<ChangeSeeObjectScripte>().stopChangeFristLook();
			}
			else
			{
				isInvincibleChangeSee(true);
			}
			
			// Invincibility is ended when a boss battle begins: the look object's InvincibleState
			// is cleared and playerBlaod.InvinTime is set to 1.
			if(isInvincible && !isBossBattle)
			{
				isBossUpdateInviebel = true;
				m_lookObject.GetComponent<ChangeSeeObjectScripte>().InvincibleState = false;
				playerBlaod.InvinTime = 1;
				publicLookChange = false;
			}
			
			
			
			// Traffic invincibility is likewise cleared, through clierHorstKey, and matiEf's isWu
			// is reset.
			if(isTrfficInvincible && !isBossBattle)
			{
				clierHorstKey();
				matiEf.isWu = false;
			}
			
			// isBossBattle is only set once no look change is running and the look object is not
			// calling back. This gate controls the countdown, the boss creation and much of the
			// state below.
			if(!publicLookChange && !isBossBattle && !m_lookObject.GetComponent<ChangeSeeObjectScripte>().isCallBackeSee)
			{
				isBossBattle = true;
			}
		
			// sF.height rises by a tenth of the run speed per second until it reaches 3.6; at
			// speed 15 that is 1.5 per second. sF.distance rises the same way but is capped at 5.
			// The look object's BossState is set once, on the first frame of the climb.
			if(m_distanceRun > bossIntBattleMini && ChangeSeeIn)
			{
				
				if(sF.height < 3.6f)
				{
					
					sF.height += m_playerRunSpeed *Time.deltaTime *0.1f;
					if(!publicLookChange)
					{
						m_lookObject.GetComponent<ChangeSeeObjectScripte>().BossState = true;
						publicLookChange = true;
					}
					
					if(sF.distance < 5)
					{
						
						sF.distance += m_playerRunSpeed *Time.deltaTime *0.1f;
					}
					else
					{
						
						sF.distance =5;
					}
				}
				else
				{
					// Height is clamped at exactly 3.6 and publicLookChange is released; distance
					// keeps the value it reached.
					publicLookChange = false;
					sF.height = 3.6f;
				}
			}
			// CreateBoss is called on every frame that passes this test, from bossIntShow on,
			// until isStateBoss becomes true.
			if(m_distanceRun > bossIntShow && !(isStateBoss) && isBossBattle)
			{
				if(isInvincible && !isStateBoss)
				{
					playerBlaod.InvinTime = 1;
				}
				
				matiEf.isWu = false;
				
				
				CreateBoss();
			}
			
		}

			/**************************************/
			/*           Boss创建倒计时             */
			/***************************************/
			
            if(isBossBattle&&BossTimeDigital>0.5f)
            {
                // BossTimeDigital only counts while it is above 0.5. Starting from the reset value
                // of 1 it reaches 6 after 5 s. It is then set to 0, which stops the count until
                // the reset below puts it back to 1.
                BossTimeDigital += Time.deltaTime;
                if (BossTimeDigital >= 6)
                {
					createBossImageTime = 2.5f;
                    // When the count expires, the panel is called with 2, the boss image timer is
                    // set to 2.5 and the create-boss sound plays if mainSource is set.
                    digital.DigitalPanelGeneral(2);
                    BossTimeDigital = 0;
					isCreateBossImg =true;
                    if (mainSource)
                    {
                        mainSource.PlayOneShot(m_CreateBoss, TempRunInfo.SoundVolume);
                    }
                }	
			}
			
			
			
			// After the boss fight, the camera is eased back: sF.height drops by a tenth of the
			// run speed per second without overshooting m_defaultCameraHeight. sF.distance drops
			// the same way toward 4, and can pass 4 by one step before being set to 4.
			if(isBossBattleChangeCamera)
			{
				if(sF.height> m_defaultCameraHeight)
				{
					if(sF.height - m_playerRunSpeed *Time.deltaTime *0.1f > m_defaultCameraHeight)
					{
						sF.height -= m_playerRunSpeed *Time.deltaTime *0.1f;
					}
					else
					{
						sF.height = m_defaultCameraHeight;
					}
					
					if(sF.distance>4)
					{
						sF.distance -= m_playerRunSpeed *Time.deltaTime *0.1f;
					}
					else
					{
						sF.distance =4;
					}
					// isInvincibleChangeSee(false) is called once; publicLookChange blocks repeats
					// while the camera is still moving.
					if(!publicLookChange)
					{
						isInvincibleChangeSee(false);
						publicLookChange = true;
					}
				}
                    else
                    {
                        // Cleanup starts only once the height has reached the default. The second
                        // boss is destroyed only in scene 3, and only if the first boss still
                        // exists.
                        if (m_Boss != null)
                        {
                            YYDestroy(m_Boss);
                            if (ScenesId == 3)
                            {
                                YYDestroy(m_BossTwo);
                            }
                        }
						
						// The look object is moved back to StaterLookObject's position before the
						// outcome is handled.
						Vector3 beforeDeadPos = StaterLookObject.transform.position;
						m_lookObject.transform.position = beforeDeadPos;
                        // A killed boss gets the win panel (3), the win sound, task completions
                        // and a scene-specific score bonus. Otherwise the panel is called with 1
                        // and only scene 1's task 24 is checked.
                        if (isBossKiller)
                        {
							//关闭Boss
							isCreateITitle = false;
                            digital.DigitalPanelGeneral(3);
							
							if(mainSource.enabled)
							{
						            mainSource.PlayOneShot(m_BossBattleWin, TempRunInfo.SoundVolume);
							}
							
                            isBossKiller = false;
							
                            // Each task block scans expInfo for an entry whose expId parses to the
                            // wanted number; int.Parse throws FormatException on a non-numeric
                            // expId. On a match it updates the row, reports success, adds the
                            // returned row to CompleteExp, and removes the entry. It then breaks,
                            // so the index shift from RemoveAt never affects the loop.
                            if (expInfo.Count > 0)
                            {
								switch (ScenesId)
                                {
                                    case 1:
                                        if (expid5)
                                        {
                                            for (int jj = 0; jj < expInfo.Count; jj++)
                                            {
                                                orderKey mess = new orderKey();
                                                mess = expInfo[jj];
                                                //判断所要完成经验id
                                                if (int.Parse(mess.expId) == 5)
                                                {
                                                    //如果完成了任务怎加相应次数
                                                    orderKey reqeust = TempRunInfo.UpdateExpRow(2, 5);//npc任务信息
                                                    // The scene-1 task passes 2 as the first argument to
                                                    // UpdateExpRow, while scene 2 passes 1; the same
                                                    // swap appears in the distance tasks below.
                                                    kmBrandFountion.sandExpOk(mess.name,mess.type);//调用发送任务成功
                                                    CompleteExp.Add(reqeust);//添加到完成列表显示
                                                    expInfo.RemoveAt(jj);//移除
                                                    expid5 = false;

                                                    // Scene 1 checks CheckpointThree and calls
                                                    // UpdateExposurelock(3); scenes 2 and 3 use
                                                    // CheckpointTwo with 2 and CheckpointFour with 4.
                                                    if (TempRunInfo.playerName.CheckpointThree == "0")
                                                    {
                                                        isLockUnlock = true;
                                                    }
                                                    TempRunInfo.UpdateExposurelock(3);
													// The action tag joins a per-scene prefix with the
													// network type. With a signal, SaveUserAction is
													// called with the callback. Without one, the
													// callback is invoked directly with −1 and the
													// current time in milliseconds.
													string s_tag = string.Empty;													
													s_tag = "sg_pass_boss2_"+PluginInterface.GetNetworkType();
													if(PluginInterface.GetNetSignal() != 0)
													{
														WeiboBoard.SaveUserAction(saveUserActionCallBack, s_tag, 0);
													}
													else
													{
														saveUserActionCallBack(-1, s_tag, JalriTo.Utils.Util.currentTimeMillis().ToString());
													}
                                                    break;
                                                }

                                            }
                                        }           
                                        break;
                                    case 2:
                                        if (expid2)
                                        {
                                            for (int jj = 0; jj < expInfo.Count; jj++)
                                            {
                                                orderKey mess = new orderKey();
                                                mess = expInfo[jj];
                                                //判断所要完成经验id
                                                if (int.Parse(mess.expId) == 2)
                                                {
                                                    //如果完成了任务怎加相应次数
													//如果经验已激活
													if(TempRunInfo.isGameActivate)
													{
                                                    // In scene 2 the task row is only completed when
                                                    // TempRunInfo.isGameActivate is set. Without it, the
                                                    // entry stays in expInfo and expid2 stays true, yet
                                                    // the unlock flag and the action tag still run.
                                                    orderKey reqeust = TempRunInfo.UpdateExpRow(1, 2);//npc任务信息
                                                    kmBrandFountion.sandExpOk(mess.name,mess.type);//调用发送任务成功
                                                    CompleteExp.Add(reqeust);//添加到完成列表显示
                                                    expInfo.RemoveAt(jj);//移除
                                                    expid2 = false;
													}
                                                    if (TempRunInfo.playerName.CheckpointTwo == "0")
                                                    {
                                                        isLockUnlock = true;
                                                    }
													if(TempRunInfo.isGameActivate)
													{
                                                    TempRunInfo.UpdateExposurelock(2);
													}
													string s_tag = string.Empty;													
													s_tag = "sg_pass_boss1_"+PluginInterface.GetNetworkType();
													if(PluginInterface.GetNetSignal() != 0)
													{
														WeiboBoard.SaveUserAction(saveUserActionCallBack, s_tag, 0);
													}
													else
													{
														saveUserActionCallBack(-1, s_tag, JalriTo.Utils.Util.currentTimeMillis().ToString());
													}
                                                    break;
                                                }
                                            }
                                        }
                                        // Tasks 19 and 20 depend on the selected playerName as
                                        // well as on activation, and either may complete on the
                                        // same kill as task 2.
                                        if (expid19 && playerName == "lvbu"&&TempRunInfo.isGameActivate)  
                                        {
                                            for (int jj = 0; jj < expInfo.Count; jj++)
                                            {
                                                orderKey mess = new orderKey();
                                                mess = expInfo[jj];
                                                //判断所要完成经验id
                                                if (int.Parse(mess.expId) == 19)
                                                {
                                                    //如果完成了任务怎加相应次数
                                                    orderKey reqeust = TempRunInfo.UpdateExpRow(1, 19);//npc任务信息
                                                    kmBrandFountion.sandExpOk(mess.name,mess.type);//调用发送任务成功
                                                    CompleteExp.Add(reqeust);//添加到完成列表显示
                                                    expInfo.RemoveAt(jj);//移除
                                                    expid19 = false;
                                                    break;
                                                }
                                            }
                                        }
                                        if (expid20 && playerName == "diaochan"&&TempRunInfo.isGameActivate)
                                        {
                                            for (int jj = 0; jj < expInfo.Count; jj++)
                                            {
                                                orderKey mess = new orderKey();
                                                mess = expInfo[jj];
                                                //判断所要完成经验id
                                                if (int.Parse(mess.expId) == 20)
                                                {
                                                    //如果完成了任务怎加相应次数
                                                    orderKey reqeust = TempRunInfo.UpdateExpRow(1, 20);//npc任务信息
                                                    kmBrandFountion.sandExpOk(mess.name,mess.type);//调用发送任务成功
                                                    CompleteExp.Add(reqeust);//添加到完成列表显示
                                                    expInfo.RemoveAt(jj);//移除
                                                    expid20 = false;
                                                    break;
                                                }

                                            }
                                        }
                                        break;
                                    case 3:
                                        if (expid8)
                                        {
                                            for (int jj = 0; jj < expInfo.Count; jj++)
                                            {
                                                orderKey mess = new orderKey();
                                                mess = expInfo[jj];
                                                //判断所要完成经验id
                                                if (int.Parse(mess.expId) == 8)
                                                {
                                                    //如果完成了任务怎加相应次数
                                                    orderKey reqeust = TempRunInfo.UpdateExpRow(3, 8);//npc任务信息
                                                    kmBrandFountion.sandExpOk(mess.name,mess.type);//调用发送任务成功
                                                    CompleteExp.Add(reqeust);//添加到完成列表显示
                                                    expInfo.RemoveAt(jj);//移除
                                                    if (TempRunInfo.playerName.CheckpointFour == "0")
                                                    {
                                                        isLockUnlock = true;
                                                    }
                                                    TempRunInfo.UpdateExposurelock(4);
													
													string s_tag = string.Empty;													
													s_tag = "sg_pass_boss3_"+PluginInterface.GetNetworkType();
													if(PluginInterface.GetNetSignal() != 0)
													{
														WeiboBoard.SaveUserAction(saveUserActionCallBack, s_tag, 0);
													}
													else
													{
														saveUserActionCallBack(-1, s_tag, JalriTo.Utils.Util.currentTimeMillis().ToString());
													}
													
                                                    expid8 = false;
                                                    break;
                                                }

                                            }
                                        }
                                        // Task 21 accepts any of three playerName values; unlike
                                        // task 8 above it does not touch checkpoints or send a
                                        // tag.
                                        if (expid21)
                                        {
                                            if (playerName == "diaochan" || playerName == "daqiao"||playerName == "xiaoqiao")
                                            {
                                                for (int jj = 0; jj < expInfo.Count; jj++)
                                                {
                                                    orderKey mess = new orderKey();
                                                    mess = expInfo[jj];
                                                    //判断所要完成经验id
                                                    if (int.Parse(mess.expId) == 21)
                                                    {
                                                        //如果完成了任务怎加相应次数
                                                        orderKey reqeust = TempRunInfo.UpdateExpRow(3, 21);//npc任务信息
                                                        kmBrandFountion.sandExpOk(mess.name,mess.type);//调用发送任务成功
                                                        CompleteExp.Add(reqeust);//添加到完成列表显示
                                                        expInfo.RemoveAt(jj);//移除
                                                        expid21 = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }


                                        break;
                                    case 4:
                                        if (expid11)
                                        {
                                            for (int jj = 0; jj < expInfo.Count; jj++)
                                            {
                                                orderKey mess = new orderKey();
                                                mess = expInfo[jj];
                                                //判断所要完成经验id
                                                if (int.Parse(mess.expId) == 11)
                                                {
                                                    //如果完成了任务怎加相应次数
                                                    orderKey reqeust = TempRunInfo.UpdateExpRow(4, 11);//npc任务信息
                                                    kmBrandFountion.sandExpOk(mess.name,mess.type);//调用发送任务成功
                                                    CompleteExp.Add(reqeust);//添加到完成列表显示

                                                    expInfo.RemoveAt(jj);//移除

													string s_tag = string.Empty;													
													s_tag = "sg_pass_boss4_"+PluginInterface.GetNetworkType();
													if(PluginInterface.GetNetSignal() != 0)
													{
														WeiboBoard.SaveUserAction(saveUserActionCallBack, s_tag, 0);
													}
													else
													{
														saveUserActionCallBack(-1, s_tag, JalriTo.Utils.Util.currentTimeMillis().ToString());
													}
                                                    expid11 = false;
                                                    break;
                                                }

                                            }
                                        }

                                        break;
                                }
                            }
                            // The bonus goes into m_playerDist, the score counter: 60000 in scene
                            // 1, 50000 in scene 2 and 75000 in scenes 3 and 4. Other scenes get
                            // nothing.
                            switch (ScenesId)
                            {
                                case 1:
									m_playerDist += 60000;
                                    break;
                                case 2:
									m_playerDist += 50000;
                                    break;
                                case 3:
									m_playerDist += 75000;
                                    break;
                                case 4:
									m_playerDist += 75000;
                                    break;
                            }
                            
                        }
                        else
                        {
							// On a boss that was not killed, only scene 1 checks task 24, and the
							// panel is called with 1.
							isCreateITitle = false;
                              if(ScenesId == 1)
                              {
                                  if (expid24)
                                  {
                                      for (int jj = 0; jj < expInfo.Count; jj++)
                                      {
                                          orderKey mess = new orderKey();
                                          mess = expInfo[jj];
                                          //判断所要完成经验id
                                          if (int.Parse(mess.expId) == 24)
                                          {
                                              //如果完成了任务怎加相应次数
                                              orderKey reqeust = TempRunInfo.UpdateExpRow(2, 24);//npc任务信息
                                              kmBrandFountion.sandExpOk(mess.name,mess.type);//调用发送任务成功
                                              CompleteExp.Add(reqeust);//添加到完成列表显示
                                              expInfo.RemoveAt(jj);//移除
                                              expid24 = false;
                                              break;
                                          }

                                      }
                                  }
                              }

                            digital.DigitalPanelGeneral(1);
                        }
                        /*复位*/
                        isBossBattle = false;
                        // Setting BossTimeDigital back to 1 re-arms the countdown above for the
                        // next battle; the other flags return the boss state to its pre-battle
                        // values.
                        BossTimeDigital = 1f;
                        publicLookChange = false;
                        isBossBattleChangeCamera = false;
                        stateBattleBossKill = false;
                        isStateBoss = false;
						
						isCreateITitle = false;
                    }
			}
			
			/*boss被击杀  人物向右把boss拉出画面*/
			if(stateBattleBossKill && battleBossEf != null)
			{
				// After a kill, battleBossEf is pushed along its own forward axis at four times
				// the run speed each frame.
				battleBossEf.transform.Translate(Vector3.forward * (m_playerRunSpeed*4  * Time.deltaTime));
			}

            if (!isInvincible)
            {
                   // The run animation speed scales with run speed: 13.5 gives 1.25 and 18.5 gives
                   // 2.25. Speeds below 7.25 give a negative value.
                   m_player.animation["run"].speed = (m_playerRunSpeed - 13.5f) * 0.2f + 1.25f;

            }
			
            if (isInvincible && !isBossBattle)
            {
				
                // While invincible outside a boss battle, the animation speed depends on frame
                // time: at 60 fps it is 60/25×1.2 = 2.88, and at 30 fps it is 1.44.
                m_player.animation["run"].speed = (1.0f / Time.deltaTime) / 25 * 1.2f;
				ef.isWu = true;
				if(!publicLookChange)
				{
					isInvincibleChangeSee(true);
				}
				
                // The view is raised once per frame toward height 2 and distance 5, at 1 unit per
                // second each, while the invincible view change is in progress.
                if (ChangeSeeIn && !InvincibleUpdateSpeed && !publicLookChange)
                {
					Twinkle = false;
					isTrfficInvincible = true;
					InvincibleChangeSee = true;
	
					if(sF.height < 2)
					{
						sF.height += 1 *Time.deltaTime;
					}
					else
					{
						sF.height = 2;
					}
					if(sF.distance < 5)
					{
						sF.distance += 1 *Time.deltaTime;
					}
					else
					{
						sF.distance = 5;
					}
                }



                // clierHorstKey is called every frame while traffic invincibility is on.
                if (isTrfficInvincible)
                {

                    clierHorstKey();
                }
				// TwinkleTime is only zeroed when Twinkle survived the branch above, which sets
				// Twinkle to false.
				if(Twinkle)
				{
					TwinkleTime = 0;
				}

                //这里处理一下转弯无敌 不停的转弯 直到100米
                switch (m_playerCell.CellDirection)
                {
                    // While invincible, the next heading is forced to the cell's direction, so
                    // every turn is taken automatically. Two-way cells are resolved as in revival,
                    // including the rewrite of the last cell.
                    case enCellDir.East:
                        m_playerNextDirection = enCellDir.East;
                        break;
                    case enCellDir.North:
                        m_playerNextDirection = enCellDir.North;
                        break;
                    case enCellDir.South:
                        m_playerNextDirection = enCellDir.South;
                        break;
                    case enCellDir.West:
                        m_playerNextDirection = enCellDir.West;
                        break;

                    case enCellDir.EastWest:
                        if (m_playerDirection != enCellDir.East && m_playerDirection != enCellDir.West)
                        {
                            m_playerNextDirection = enCellDir.West;
                            m_cells[m_cells.Count - 1].CellDirection = enCellDir.West;
                        }
                        break;
                    case enCellDir.NorthSouth:
                        if (m_playerDirection != enCellDir.South && m_playerDirection != enCellDir.North)
                        {
                            m_playerNextDirection = enCellDir.North;
                            m_cells[m_cells.Count - 1].CellDirection = enCellDir.North;
                        }
                        break;
                    case enCellDir.SouthNorth:
                        if (m_playerDirection != enCellDir.South && m_playerDirection != enCellDir.North)
                        {
                            m_playerNextDirection = enCellDir.North;
                            m_cells[m_cells.Count - 1].CellDirection = enCellDir.North;
                        }
                        break;
                    case enCellDir.WestEast:
                        if (m_playerDirection != enCellDir.East && m_playerDirection != enCellDir.West)
                        {
                            m_playerNextDirection = enCellDir.West;
                            m_cells[m_cells.Count - 1].CellDirection = enCellDir.West;
                        }
                        break;
                }
            }
            else
            {
				// Leaving invincibility copies isClierCellSee into isInvincibleSeePrint, unless a
				// look change is running, and clears the invincible view flags.
				if(!publicLookChange)
				{
					isInvincibleSeePrint = isClierCellSee;
				}
                InvincibleChangeSee = false;
                InvincibleUpdateSpeed = false;
				isChangeLook = false;
				ef.isWu = false;
			}
			/************创建第二个换皮肤块***********/
            if (m_playerCell.CellType == enCellType.ChangeTheme)
            {
                // Only in scene 2, on a ChangeTheme cell and when not invincible, a 0.5 s timer
                // picks ChangeSeeCard for theme 0 and ChangeSeeTrue otherwise. isChangeSee then
                // stops this block for as long as it stays true.
                if (ScenesId == 2 && !isChangeSee && !isInvincible)
                {
					changeSeeTimeTwo-= Time.deltaTime;
					if(changeSeeTimeTwo <=0)
					{
						if(m_playerCell.CellTheme == 0)
						{
							ChangeSeeTrue = false;
							ChangeSeeCard = true;
						}
						else
						{
							ChangeSeeTrue = true; 
							ChangeSeeCard = false;
						}
						changeSeeTimeTwo = 0.5f;
						isChangeSee = true;
					}
                }
            }
            /***********Update Player Keyboard,touch*************/
			if(!isPlayGameControl)
			{
				// Vector2.zero in m_lastMousePosition means "no start point", so a press exactly
				// at screen (0,0) is treated as none.
				if (Input.GetMouseButtonDown(0))
				{
					
		            m_lastMousePositionUpdate = Time.time;
		            m_lastMousePosition = Input.mousePosition;
				}
		
				// A release within 0.15 s of the last stored point is read as a swipe from that
				// point to the release point. Both values are cleared afterwards.
				if (Input.GetMouseButtonUp(0))
				{
		            if (m_lastMousePosition != Vector2.zero && (Time.time - m_lastMousePositionUpdate) < 0.15f)
		            {
		                oneTouchX = m_lastMousePosition.x;
		                oneTouchY = m_lastMousePosition.y;
		                UpdatePlayDirtion(Input.mousePosition.x, Input.mousePosition.y);
		            }
		
		            m_lastMousePositionUpdate = 0;
		            m_lastMousePosition = Vector2.zero;
				}
				else if (Input.GetMouseButton(0))
				{ 
		            // While held, each frame compares the stored point with the current one and
		            // then stores the current point. Each call to UpdatePlayDirtion therefore sees
		            // only one frame's movement, including a zero movement on the press frame
		            // itself.
		            if (m_lastMousePosition != Vector2.zero)
		            {
		                oneTouchX = m_lastMousePosition.x;
		                oneTouchY = m_lastMousePosition.y;
                    
		             UpdatePlayDirtion(Input.mousePosition.x, Input.mousePosition.y);
		            m_lastMousePositionUpdate =0;
		            }
		
		            // Zeroing m_lastMousePositionUpdate above makes this check pass once Time.time
		            // is at least 0.15, so the point is re-stored every held frame.
		            if (Time.time - m_lastMousePositionUpdate >= 0.15f)
		            {
		            m_lastMousePosition = Input.mousePosition;
		            m_lastMousePositionUpdate = Time.time;
		            }
				}
			}
				
                //倾扫
				if (Input.GetKeyDown(KeyCode.LeftArrow)&& !TrunRun&&!isPlayGameControl)
				{
                    // The left arrow maps the previous heading to the heading on its left: North
                    // to West, East to North, South to East, West to South. It only sets that
                    // heading when the current cell offers it, either alone or as part of a
                    // two-way pair; TrunRun blocks it.
                    if (m_previousCellDirection == enCellDir.North)
                    {
                        if (m_playerCell.CellDirection == enCellDir.West || m_playerCell.CellDirection == enCellDir.EastWest
                            || m_playerCell.CellDirection == enCellDir.WestEast)
                            m_playerNextDirection = enCellDir.West;
                    }
                    if (m_previousCellDirection == enCellDir.East)
                    {
                        if (m_playerCell.CellDirection == enCellDir.North || m_playerCell.CellDirection == enCellDir.NorthSouth
                            || m_playerCell.CellDirection == enCellDir.SouthNorth)
                            m_playerNextDirection = enCellDir.North;
                    }
                    if (m_previousCellDirection == enCellDir.South)
                    {
                        if (m_playerCell.CellDirection == enCellDir.East || m_playerCell.CellDirection == enCellDir.EastWest
                            || m_playerCell.CellDirection == enCellDir.WestEast)
                            m_playerNextDirection = enCellDir.East;
                    }
                    if (m_previousCellDirection == enCellDir.West)
                    {
                        if (m_playerCell.CellDirection == enCellDir.South || m_playerCell.CellDirection == enCellDir.NorthSouth
                            || m_playerCell.CellDirection == enCellDir.SouthNorth)
                            m_playerNextDirection = enCellDir.South;
                    }
               
				}
				
			//倾扫向右		
				if (Input.GetKeyDown(KeyCode.RightArrow)&& !TrunRun&&!isPlayGameControl)
				{

                    // The right arrow uses the mirrored table: North to East, East to South, South
                    // to West, West to North, under the same cell check.
                    if (m_previousCellDirection == enCellDir.North)
                    {
                        if (m_playerCell.CellDirection == enCellDir.East || m_playerCell.CellDirection == enCellDir.WestEast
                            || m_playerCell.CellDirection == enCellDir.EastWest)
                            m_playerNextDirection = enCellDir.East;
                    }
                    if (m_previousCellDirection == enCellDir.East)
                    {
                        if (m_playerCell.CellDirection == enCellDir.South || m_playerCell.CellDirection == enCellDir.NorthSouth
                            || m_playerCell.CellDirection == enCellDir.SouthNorth)
                            m_playerNextDirection = enCellDir.South;
                    }
                    if (m_previousCellDirection == enCellDir.South)
                    {
                        if (m_playerCell.CellDirection == enCellDir.West || m_playerCell.CellDirection == enCellDir.EastWest
                            || m_playerCell.CellDirection == enCellDir.WestEast)
                            m_playerNextDirection = enCellDir.West;
                    }
                    if (m_previousCellDirection == enCellDir.West)
                    {
                        if (m_playerCell.CellDirection == enCellDir.North || m_playerCell.CellDirection == enCellDir.NorthSouth
                            || m_playerCell.CellDirection == enCellDir.SouthNorth)
                            m_playerNextDirection = enCellDir.North;
                    }
				}
				

                //翻滚
				if (Input.GetKeyDown(KeyCode.DownArrow) &&  m_playerJump <= -1 && m_playerSlide <= 0 &&!isPlayGameControl)
				{
					// A slide is allowed only when m_playerJump is at or below −1 and no slide is
					// running. It halves the capsule and sets m_playerSlide to m_playerSal, which
					// is later reduced by distance run. For example, m_playerSal 10 at speed 15
					// lasts about 0.67 s.
					m_player.animation.Play("slide_fake");
					playerCapsule.height = 1f;
					playerCapsule.center = new Vector3(0, 0.5f, 0);
					m_playerSlide = m_playerSal;
					sF.isSmer = false;
					if(!isPlayingAnm)
					{
						battleTime = 0;
						isPlayingAnm = true;
					}
				}

                //跳跃
				if (Input.GetKeyDown(KeyCode.UpArrow)|| Input.GetKeyDown(KeyCode.Space))
				{
					// A jump needs m_playerJump below 1 and no jump in progress.
					if(m_playerJump < 1 && !isPlayerJump && !isPlayGameControl)
					{
						/*山羊台阶*/
						if(m_playerCell.CellType != enCellType.ChangeTheme)
						{
							// Except on ChangeTheme cells, the player must be at least 0.75 high
							// on theme-0 cells or 2.05 high on other themes. Otherwise the return
							// leaves UpdatePlayer for this frame, skipping movement and counters.
							if(m_playerCell.CellTheme == 0)
							{
								if(m_player.transform.position.y < 0.75)
								{
									return;
								}
							}else if(m_player.transform.position.y < 2.05){
								return;
							}
						}

						/************/
					isPlayerJump = true;
					    // The jump sound needs both mainSource enabled and isMen; mainSource is
					    // not null-checked here.
					    if (mainSource.enabled && isMen)
                        {
                            mainSource.PlayOneShot(m_jumpAudio,TempRunInfo.SoundVolume);
                        }
				    	// Setting m_playerJump to 1 makes the jump block below start the jump in
				    	// this same frame.
				    	m_playerJump = 1;
					}
				}
				
            //跳和滑之时Camera的处理
			if(m_playerSlide > 0 && m_playerCell.CellType != enCellType.LedgeLeft && m_playerCell.CellType != enCellType.LedgeRight && m_playerCell.CellFlag == 2) 
			{
				// On a cell with CellFlag 2 that is not a ledge, sliding sets speedCame to 0.4.
				// Unless a boss, invincibility or a look change is active, it also sets sF.height
				// to −1.2 or to 2 when isCreateStateChangeSeeCell is set.
				sF.speedCame = 0.4f;
				if(!isBossBattle && !isInvincible && !publicLookChange)
				{
						InvincibleChangeSee = true;
						if(!isCreateStateChangeSeeCell)
						{
							sF.height = -1.2f;
						}
						else
						{
							sF.height = 2;
						}
				}
			}

			// The slide ends once m_playerSlide drops below zero. The capsule and run animation
			// are restored, and sF.height goes back to the default when ChangeSeeIn is set, or to
			// 3.8 otherwise.
			if(m_playerSlide < 0 && !isDead)
			{
				m_player.animation.Play("run");
				playerCapsule.height = 1.6f;
				playerCapsule.center = new Vector3(0, 0.79f, 0);
				m_playerSlide = 0;
				sF.speedCame = 0.2f;
				if(!isBossBattle && !isInvincible && !publicLookChange)
				{
					InvincibleChangeSee = false;
					if(ChangeSeeIn)
					{
						sF.height = m_defaultCameraHeight;
					}
					else
					{
						sF.height = 3.8f;
					}
					
				}
				if(isPlayingAnm)
				{
					battleTime =0;
					m_player.animation.Play("run");
					isPlayingAnm = false;
				}
			}

			// The jump starts only while m_playerJump is exactly 1; it is lowered to 0.5 below, so
			// the start runs once per press.
			if(isPlayerJump && m_playerJump == 1)
			{
				playerCapsule.height = 1.6f;
				playerCapsule.center = new Vector3(0, 0.79f, 0);
				
	
				m_playerSlide = 0;
				
				sF.speedCame = 0.2f;
				sF.isSmer = false;
				if(!isBossBattle && ChangeSeeIn && !isInvincible)
				{
					sF.height = m_defaultCameraHeight;
				}
				m_player.animation.Play("jump");
				if(!isPlayingAnm)
				{
					battleTime = 0;
					isPlayingAnm = true;
				}
				if(m_playHouseRun.enabled)
				{
					m_playHouseRun.Pause();
				}
				if(rainOff != null)
				{
					rainOff.isCloseRin(false);
				}
				// Any slide in progress is cancelled here, and the house-run audio and rain are
				// paused or switched off for the jump.
				m_playerJump -= 0.5f;
				cellSetPlay.clearDust();
                
				// While airborne, forward movement uses jumpSpeed, which is 0.75 of the run speed
				// at take-off.
				jumpSpeed = m_playerRunSpeed * 0.75f;//必须为上一块的速度
				// The gravity is chosen so the arc length does not depend on speed. Launch speed
				// is sqrt(2gh), so on level ground the jump covers about 1.07 × m_playerJumpPos.
				// Example: height 2, jumpSpeed 15, m_playerJumpPos 10 gives g = 31.5, launch 11.2,
				// air time 0.71 s and about 10.7 units.
				m_playerGev = 7 * (m_playerJumpHight) * (jumpSpeed * jumpSpeed) / (m_playerJumpPos * m_playerJumpPos);
				float jumpForceVelocity = Mathf.Sqrt(2 * m_playerGev* (m_playerJumpHight));
				// This sets the global Physics.gravity, which applies to every rigidbody in the
				// scene, not only the player.
				Physics.gravity = new Vector3(0,-1* m_playerGev,0);
				// The four cases set the same purely vertical velocity, because forward motion is
				// applied to the transform below. A two-way heading value sets no velocity.
				switch (m_playerDirection)
				{
					case enCellDir.North:
						m_player.rigidbody.velocity = new Vector3(0, jumpForceVelocity, 0);
					break;
					case enCellDir.South:
						m_player.rigidbody.velocity = new Vector3(0, jumpForceVelocity, 0);
					break;
					case enCellDir.East:
						m_player.rigidbody.velocity = new Vector3(0, jumpForceVelocity, 0);
					break;
					case enCellDir.West:
						m_player.rigidbody.velocity = new Vector3(0, jumpForceVelocity, 0);
					break;
				}
			}
				// shakeCamera(false) runs every frame in this branch.
				shakeCamera(false);
			// A missing cell falls back to the first cell in m_cells, with every heading set to
			// North.
			if (m_playerCell == null)
			{
				m_playerCell = m_cells[0];
				m_playerDirection =  enCellDir.North;
				m_playerNextDirection =  enCellDir.North;
				m_previousCellDirection =  enCellDir.North;
			}
			
			// A pending turn on a straight cell, while grounded and not sliding, resets
			// timerSpeed. This restarts the 7 s window before the speed ramp snaps to its target.
			if (m_previousCellDirection == m_playerCell.CellDirection && 
                m_playerCell.CellDirection != m_playerNextDirection && 
                m_stumble <= 0)
				{
					if(m_playerCell.CellType != enCellType.TurnLeft && m_playerCell.CellType != enCellType.TurnRight && m_playerCell.CellType != enCellType.TurnLeftAndRight)
					{
						if(!isPlayerJump && m_playerSlide <=0)
						{
							timerSpeed = 0;
						}
					}
				}
            // TurnLeftAndRight is called on every frame in which the next heading differs from the
            // previous cell's heading, with the current cell's coordinates.
            if (m_previousCellDirection != m_playerNextDirection)
            {
                TurnLeftAndRight(m_playerCell.CellPosition.x, m_playerCell.CellPosition.y, m_playerCell.CellPosition.z);
            }
						
			// The slide counter is reduced by distance run, not by time, so faster runs end slides
			// sooner in seconds.
			if(m_playerSlide > 0)
			{
				m_playerSlide -= (Time.deltaTime * m_playerRunSpeed);
			}

            /*主角演算*/
			Vector3 tempPlayerPos = m_player.transform.position;
			// The step uses jumpSpeed in the air and the run speed on the ground; IsNotForWord
			// replaces both with a fixed 8 units per second.
			float fMoveSpeed = 0;
			if(!isPlayerJump)
			{
				fMoveSpeed = m_playerRunSpeed;
			}
			else
			{
				fMoveSpeed = jumpSpeed;
			}

			float moveSpeed = 0;
			if(!IsNotForWord)
			{
				moveSpeed = fMoveSpeed * Time.deltaTime;
			}else
			{
				moveSpeed = 8 * Time.deltaTime;
			}
			/*默认角色运行坐标*/
            switch (m_previousCellDirection)
            {
                // The player moves along the previous cell's heading, not the new one; the turn
                // itself is left to TurnLeftAndRight.
                case enCellDir.North:
                    tempPlayerPos.z += moveSpeed;
					if(isInvincible)
					{
						// While invincible on a single turn cell, the position is clamped at the
						// cell's coordinate so the automatic turn is not overshot. Example:
						// heading north at z 99.8 with a 0.3 step and a cell at 100 gives z = 100.
						if(m_playerCell.CellType == enCellType.TurnLeft || m_playerCell.CellType == enCellType.TurnRight)
						{
							if(m_playerDirection != m_playerCell.CellDirection && tempPlayerPos.z >= m_playerCell.CellPosition.z)
							{
								tempPlayerPos.z = m_playerCell.CellPosition.z;
							}
						}
					}
                    break;
                case enCellDir.South:
                    tempPlayerPos.z -= moveSpeed;
					if(isInvincible)
					{
						if(m_playerCell.CellType == enCellType.TurnLeft || m_playerCell.CellType == enCellType.TurnRight)
						{
							if(m_playerDirection != m_playerCell.CellDirection && tempPlayerPos.z <= m_playerCell.CellPosition.z)
							{
								tempPlayerPos.z = m_playerCell.CellPosition.z;
							}
						}
					}
                    break;
                case enCellDir.East:
                    tempPlayerPos.x += moveSpeed;
					if(isInvincible)
					{
						if(m_playerCell.CellType == enCellType.TurnLeft || m_playerCell.CellType == enCellType.TurnRight)
						{
							if(m_playerDirection != m_playerCell.CellDirection && tempPlayerPos.x >= m_playerCell.CellPosition.x )
							{
								tempPlayerPos.x = m_playerCell.CellPosition.x ;
							}
						}
					}
                    break;
                case enCellDir.West:
                    tempPlayerPos.x -= moveSpeed;
					if(isInvincible)
					{
						if(m_playerCell.CellType == enCellType.TurnLeft || m_playerCell.CellType == enCellType.TurnRight)
						{
							if(m_playerDirection != m_playerCell.CellDirection && tempPlayerPos.x <= m_playerCell.CellPosition.x)
							{
								tempPlayerPos.x = m_playerCell.CellPosition.x ;
							}
						}
					}
                    break;
            }
			// Everything in this branch, from velocity and position to tilt, counters and score,
			// runs only when IsNotForWord is false.
			if(!IsNotForWord)
			{
				/*boss移动与玩家同速*/
				 if(isStateBoss)
				 {
					// The boss is moved by the same step the player would take, so the gap stays
					// fixed while isStateBoss is set.
					UpdateBossPos(fMoveSpeed * Time.deltaTime);           
				 }
					// On the ground, the rigidbody velocity is overwritten every frame with a
					// fixed downward value: −7.5, or −2.5 while invincible.
					if(!isPlayerJump && !isInvincible && !isDead)
					{
						m_player.rigidbody.velocity = new Vector3(0, -7.5f, 0);
					}
					
					if(isInvincible && !isPlayerJump && !isDead)
					{
						m_player.rigidbody.velocity = new Vector3(0, -2.5f, 0);
					}
				
				// BossBattle plays once, on the first grounded frame after BattleBoss is set.
				if(!isPlayerJump && BattleBoss)
				{
					m_player.animation.Play("BossBattle");
					BattleBoss = false;
				}
				// The forward step is written to the transform before tilt, so the tilt's
				// Translate adds to it.
				m_player.transform.position = tempPlayerPos;
				
				
				/**
				 * player around process
				 * */
				if(!isPlayGameControl)
				{
					// With DEBUG_MODE the tilt comes from DEBUG_TILT instead of the accelerometer.
					if (DEBUG_MODE)
					{
						 m_tilt = DEBUG_TILT;
					}
					else
					{
						// We read from the accelerometer the value for the tilt on the X axis and
						// multiply with some factor facilitate easier control.
						 m_tilt = (-1 * (Input.acceleration.x * 15.0f));
					}
						// Tilts within ±0.2 are ignored. Translate uses the player's local axes,
						// so a positive tilt moves the player along local −x. Example:
						// acceleration.x 0.3 gives −4.5, which is clamped to −3.5 and, at 60 fps,
						// moves about 0.058 along local +x.
						if (m_tilt > 0.2f)
						{
							// We clamp the value because there is no reason to tilt the player
							// more than what is actually needed to move off the path.
							m_tilt = Mathf.Clamp(m_tilt, -3.5f, 3.5f);
							// This value is frame dependent. On a device that runs at 30fps (frames per
							// second) the value has to be twice as big as on a device that runs at aproximate
							// 60fps. This is why we multiply the xValue with the delta time.
							m_tilt = m_tilt * Time.deltaTime;
							m_player.transform.Translate(Vector3.left * m_tilt);
					    }
					    else if (m_tilt < -0.2f)
					    {
							// this code is the same as above but for the oposite direction on the X axis
							m_tilt = Mathf.Clamp(m_tilt, -3.5f, 3.5f);
							m_tilt = m_tilt * Time.deltaTime;
							m_player.transform.Translate(Vector3.left * m_tilt);
							
						}
				}


				/********************布景变换**********************/
				if(isChangeTheme == 2 && !isBossBattle && !isNewBieGuide)
				{
					// While isChangeTheme is 2, distance is added to changeTheme; at 530 both are
					// reset to 0. A boss battle or the newbie guide pauses it.
					changeTheme +=  Time.deltaTime * m_playerRunSpeed;
					if(changeTheme >=530)
					{
						isChangeTheme = 0;
						changeTheme = 0;
					}
				}
				
				/*******************好友死亡计算*****************/
				if(!isShowFriendsDeath)
				{
					// The friend-death distance uses fMoveSpeed, so jumps count at jumpSpeed. On
					// reaching friendsDeath it resets to 0 and sets isShowFriendsDeath, which
					// stops counting until that flag is cleared.
					saveDistShowFriend +=  Time.deltaTime * fMoveSpeed;
					
					if(saveDistShowFriend > friendsDeath)
					{
						saveDistShowFriend =0;
						isShowFriendsDeath = true;
					}
					
				}
				/***********************离敌人死亡计算**********************/
				
			    if (!isNewBieGuide)
			    {
			        // m_distanceRun uses the run speed even in the air. The newbie guide holds it
			        // at 0, which also holds back the food threshold, the speed ramp and the boss
			        // windows.
			        m_distanceRun += Time.deltaTime * m_playerRunSpeed;
			    }
				else
				{
					m_distanceRun = 0;
				}
					// killkimi and injkimi measure distance since the last kill or injury. Each
					// flag resets its counter to 0 and is cleared on that same frame.
					if(!isExpKillEnemy && !isNewBieGuide)
					{
						killkimi +=  Time.deltaTime * m_playerRunSpeed;
					}
					else
					{
						killkimi = 0;
                        isExpKillEnemy = false;
					}
					if(!isExpInjured && !isNewBieGuide)
                    {
                        injkimi += Time.deltaTime * m_playerRunSpeed;
                    }
                    else
                    {
                        injkimi = 0;
                        isExpInjured = false;
                    }
                    // Anger lasts 950 units of distance or until a boss battle starts. It then
                    // ends and sets playerBlaod.InvinTime to 2.
                    if (isAngerUse)
                    {
                        saveRunAngerSet +=  Time.deltaTime * m_playerRunSpeed;
                        if (saveRunAngerSet > 950 || isBossBattle)
                        {
                            isAngerUse = false;
                            playerBlaod.InvinTime = 2;
                            saveRunAngerSet = 0;
                        }
                    }

                    // Task 13 completes after 1000 units without a kill. It needs TempRunInfo's
                    // test flag to be false and the game to be activated.
                    if (killkimi >= 1000 && !isExpKillEnemy && expInfo.Count > 0 && expid13 && TempRunInfo.isSamsungTest == false&&TempRunInfo.isGameActivate)
                    {
                        if (expInfo.Count > 0)
                        {
                            for (int jj = 0; jj < expInfo.Count; jj++)
                            {
                                orderKey mess = new orderKey();
                                mess = expInfo[jj];
                                if (int.Parse(mess.expId) == 13)
                                {
									 kmBrandFountion.sandExpOk(mess.name,mess.type);//调用发送任务成功
                                    //如果完成了任务怎加相应次数
                                    int scneeid = ScenesId;
                                    // The scene argument swaps 1 and 2 before UpdateExpRow,
                                    // matching the boss-kill rows above; other scenes pass through
                                    // unchanged.
                                    if (ScenesId == 2)
                                        scneeid = 1;
                                    else if (ScenesId == 1)
                                        scneeid = 2;
                                    orderKey reqeust = TempRunInfo.UpdateExpRow(scneeid, 13);//npc任务信息
                                   
                                    CompleteExp.Add(reqeust);//添加到完成列表显示

                                    expInfo.RemoveAt(jj);//移除
                                    expid13 = false;
                                    break;

                                }
                            }

                        }
                    }
					/*有受伤次数任务*/
					if(!isExpInjured && expInfo.Count > 0)
					{
						// Task 14 completes at 2000 units without injury and task 15 at 5000,
						// under the same test and activation conditions.
						if(injkimi >= 2000 && expid14 &&TempRunInfo.isSamsungTest == false&&TempRunInfo.isGameActivate)
						{
							
						
                                 if (expInfo.Count > 0)
                                 {
                                     for (int jj = 0; jj < expInfo.Count; jj++)
                                     {
                                         orderKey mess = new orderKey();
                                         mess = expInfo[jj];
                                         if (int.Parse(mess.expId) == 14)
                                         {

                                             int scneeid = ScenesId;
                                             if (ScenesId == 2)
                                                 scneeid = 1;
                                             else if (ScenesId == 1)
                                                 scneeid = 2;
											kmBrandFountion.sandExpOk(mess.name,mess.type);//调用发送任务成功
                                             orderKey reqeust = TempRunInfo.UpdateExpRow(scneeid, 14);//npc任务信息
                                             CompleteExp.Add(reqeust);//添加到完成列表显示

                                             expInfo.RemoveAt(jj);//移除
                                             expid14 = false;
                                             break;
                                         }
                                     }
                                 }
						
						}
						if(injkimi >= 5000 && expid15 &&TempRunInfo.isSamsungTest == false&&TempRunInfo.isGameActivate)
                        {
                                 if (expInfo.Count > 0)
                                 {
                                     for (int jj = 0; jj < expInfo.Count; jj++)
                                     {
                                         orderKey mess = new orderKey();
                                         mess = expInfo[jj];
                                         if (int.Parse(mess.expId) == 15)
                                         {
                                             int scneeid = ScenesId;
                                             if (ScenesId == 2)
                                                 scneeid = 1;
                                             else if (ScenesId == 1)
                                                 scneeid = 2;
											kmBrandFountion.sandExpOk(mess.name,mess.type);//调用发送任务成功
                                             orderKey reqeust = TempRunInfo.UpdateExpRow(scneeid, 15);//npc任务信息
                                             CompleteExp.Add(reqeust);//添加到完成列表显示

                                             expInfo.RemoveAt(jj);//移除
                                             expid15 = false;
                                             break;
                                         }
                                     }
                                 }
                        }
					}

                    // bossRunDistance grows only while isStateBoss is set.
                    if (isStateBoss)
                    {
                        bossRunDistance += Time.deltaTime * m_playerRunSpeed;
						
                    }
                    /*两倍吃到食物处理*/
					if(isTwoTimes)
					{
						// The score grows at 20 points per unit of distance, or 40 while
						// isTwoTimes is set; speed 15 gives 300 or 600 per second. The double ends
						// when m_DistTime runs out, and the timer is then reset to
						// m_DistTimeState. The newbie guide stops normal gain but not the double.
						m_playerDist +=  Time.deltaTime * m_playerRunSpeed * 40;
						m_DistTime -= Time.deltaTime;
						if(m_DistTime <=0)
						{
                            
							booksEf.isWu = false;
							isTwoTimes = false;
							m_DistTime = m_DistTimeState;
							
						}
					}
					else
					{
					    if (!isNewBieGuide)
						{
							m_playerDist +=  Time.deltaTime * m_playerRunSpeed * 20;
						}
					}

					/*新纪录计算*/
                    if (m_playerDist > maxFenshu && maxFenshu > 100 && !isPlayNewPeper)
                    {
                         // The record panel (4) is shown once per run, when the score passes
                         // maxFenshu, provided maxFenshu is above 100.
                         isPlayNewPeper = true;
                         digital.DigitalPanelGeneral(4);
                    }
			}
			else
			{
				// With IsNotForWord set, the moved position is only applied while isBeRebornTime
				// is set; otherwise this frame's step is dropped.
				if(isBeRebornTime)
				{
					m_player.transform.position = tempPlayerPos;
				}
			}
			
			// A boss already in play keeps moving at the player's step while the player is dead.
			if(isStateBoss && isDead)
			{
				UpdateBossPos(fMoveSpeed * Time.deltaTime);
			}
		  }
		}
	}
}
