/*
 * Keeps the boss pinned a fixed distance from the runner, spawns the boss-kill effect, and tracks
 * which track cell the player is on. It also carries out turns at junction cells, rolls obstacle
 * types for new cells, and tears the whole track down. Most of the state is shared fields:
 * m_cells, m_playerCell, m_previousCellDirection, m_playerDirection, m_playerYaw and many flags.
 * CreateCells names each cell model with a running number, and SelectMyPlayCell later parses that
 * number to set m_playerCell, which TurnLeftAndRight reads and may retype. DestroyAllCells and
 * DistroyStone release what the cells own and clear the related flags.
 */
using System.Collections.Generic;
using UnityEngine;
using JalriTo.Board;
using JalriTo.Utils;

public partial class csTempleRun : MonoBehaviour {

    /// <summary>
    /// 更新BOSS的位置
    /// </summary>
    /// <param name="offSet">走出的单位距离</param>
    public void UpdateBossPos(float offSet)
    {
        // Nothing happens without a boss. In scene 3 a second boss follows along the running axis
        // through pos2, and pos2 is only written back in that scene.
        if (m_Boss != null)
        {
            Vector3 pos = m_Boss.transform.position;
            Vector3 pos2 = Vector3.zero;
            if (ScenesId == 3){
                pos2 = m_BossTwo.transform.position;
            }
            if (m_Boss != null)
            {
                // The axis and sign come from m_previousCellDirection. Before
                // isBossBattleChangeCamera is set, the boss is clamped to stay at least 12 units
                // ahead of the player. After it is set, the boss advances by offSet plus 0.35 per
                // call until it is dead.
                switch (m_previousCellDirection)
                {
                    case enCellDir.North:
                        if (!isBossBattleChangeCamera)
                        {
                            // Example: player z = 100 and boss z = 110 makes 100 < 98 false, so
                            // bossDirection becomes 1. Then 100 > 98 holds, so pos.z becomes 112,
                            // keeping the 12-unit lead.
                            if (m_player.transform.position.z < pos.z - 12)
                            {
                                offSet -= 0.05f;
                            }
                            else
                            {
                                bossSet.bossDirection = 1;
                            }
                            if (m_player.transform.position.z > pos.z - 12)
                            {
                                pos.z = m_player.transform.position.z + 12;
                                pos2.z = pos.z;
                            }
                        }
                        else
                        {
                            // Example with offSet = 0.2: offSet becomes 0.55 and the boss moves
                            // 0.55 further north this call.
                            if (!bossSet.BossIsDead)
                            {
                                offSet += 0.35f;
                                pos.z += offSet;
                                pos2.z = pos.z;
                            }
                        }
                        break;
                    // South mirrors North on negative z: the boss is held at player z minus 12 and
                    // sets bossDirection 2.
                    case enCellDir.South:

                        if (!isBossBattleChangeCamera)
                        {
                            if (m_player.transform.position.z > pos.z + 12)
                            {
                                offSet += 0.05f;
                            }
                            else
                            {
                                bossSet.bossDirection = 2;
                            }
                            if (m_player.transform.position.z < pos.z + 12)
                            {
                                pos.z = m_player.transform.position.z - 12;
                                pos2.z = pos.z;
                            }
                        }
                        else
                        {
                            if (!bossSet.BossIsDead)
                            {
                                // Subtracting 0.35 and offSet separately gives the same net step
                                // as the North branch, toward negative z.
                                pos.z -= 0.35f;
                                pos.z -= offSet;
                                pos2.z = pos.z;
                            }
                        }
                        break;
                    // East and West repeat the same pattern on x, setting bossDirection to 3 and
                    // 4.
                    case enCellDir.East:
                        if (!isBossBattleChangeCamera)
                        {
                            if (m_player.transform.position.x < pos.x - 12)
                            {
                                offSet -= 0.05f;
                            }
                            else
                            {
                                bossSet.bossDirection = 3;
                            }
                            if (m_player.transform.position.x > pos.x - 12)
                            {
                                pos.x = m_player.transform.position.x + 12;
                                pos2.x = pos.x;
                            }

                        }
                        else
                        {
                            if (!bossSet.BossIsDead)
                            {
                                pos.x += 0.35f;
                                pos.x += offSet;
                                pos2.x = pos.x;
                            }
                      
                        }
                        break;
                    case enCellDir.West:

                        if (!isBossBattleChangeCamera)
                        {
                            if (m_player.transform.position.x > pos.x + 12)
                            {
                                offSet += 0.05f;
                            }
                            else
                            {
                                bossSet.bossDirection = 4;
                            }
                            if (m_player.transform.position.x < pos.x + 12)
                            {
                                pos.x = m_player.transform.position.x - 12;
                                pos2.x = pos.x;
                            }
                        }
                        else
                        {
                            if (!bossSet.BossIsDead)
                            {
                                pos.x -= 0.35f;
                                pos.x -= offSet;
                                pos2.x = pos.x;
                            }
                        }
                        break;
                }
            
                // Only the running-axis coordinate was changed, so the other coordinates are
                // written back unchanged. If the direction matched no case, pos is the boss's own
                // position and nothing moves.
                m_Boss.transform.position = pos;
                if (ScenesId == 3){
                    m_BossTwo.transform.position = pos2;
                }
            }
        }

    }

    /// <summary>
    /// Forwards status, action text and time to TempRunInfo.SaveUserActionFile, exactly as
    /// saveUserCallBack does.
    /// </summary>
    private void saveUserActionCallBack(int status, string userAction, string strTime)
    {
        TempRunInfo.SaveUserActionFile(status, userAction, strTime);
    }

    /// <summary>
    /// The jump sound plays only for the isMen variant, but the attack sound plays for both. The
    /// prefab choice also follows isMen.
    /// </summary>
    private void AddBattleKillPorp()
    {
        if (mainSource.enabled && isMen)
        {
            mainSource.PlayOneShot(m_jumpAudio,TempRunInfo.SoundVolume);
        }
        // The effect spawns 0.2 × m_playerRunSpeed ahead of the player along its facing, with a
        // matching yaw. If the facing is none of the four directions, it spawns at the player with
        // no rotation.
        Quaternion rot = Quaternion.Euler(0, 0, 0);
        Vector3 locator = new Vector3(0,0,0);
        if (mainSource.enabled)
        {
            mainSource.PlayOneShot(m_playAttackBoss, TempRunInfo.SoundVolume);
        }
        GameObject obj;
        if (isMen){
            obj = YYGetPrefab("public/Prefabs/isBattleKillBossForword");
        }else{
            obj = YYGetPrefab("public/Prefabs/isBattleKillBossLeft");
        }
      
        // Example: facing East at run speed 10 gives yaw 90 and an x offset of 2.
        if (m_playerDirection == enCellDir.East)
        {
            rot = Quaternion.Euler(0, 90, 0);
            locator.x += m_playerRunSpeed*0.2f;

        }
        else if (m_playerDirection == enCellDir.South)
        {
            rot = Quaternion.Euler(0, 180, 0);
            locator.z -= m_playerRunSpeed * 0.2f;

        }
        else if (m_playerDirection == enCellDir.West)
        {
            rot = Quaternion.Euler(0, 270, 0);
            locator.x -= m_playerRunSpeed * 0.2f;
        }
        else if (m_playerDirection == enCellDir.North)
        {
            rot = Quaternion.Euler(0, 0, 0);
            locator.z += m_playerRunSpeed * 0.2f;

        }
        // Until this line locator is only an offset; adding the player position makes it a world
        // point.
        locator += m_player.transform.position;

        // A Stone cell takes its height from the cell's own y plus 0.8. Other cells use
        // m_coinHeight with a per-scene offset. Any other ScenesId keeps the player's y.
        if (m_playerCell.CellTheme == enCellTheme.Stone)
        {
            locator.y = m_playerCell.CellPosition.y + 0.8f;
        }
        else if (ScenesId == 1) {
            locator.y = m_coinHeight + 1.35f;
        }
        else if (ScenesId == 2) {
            locator.y = m_coinHeight + 3.09f;
        }else if (ScenesId == 3 || ScenesId ==4) {
            locator.y = m_coinHeight + 3.12f;
        }
        

      
        // The spawned effect is kept in battleBossEf. Clearing BattleBoss and setting
        // stateBattleBossKill marks the kill as handled.
        battleBossEf = YYInstantiate(obj, locator, rot);
        BattleBoss = false;
        stateBattleBossKill = true;
    }

    /// <summary>
    /// Passed as the callback to WeiboBoard.SaveUserAction, and called directly with status -1 when
    /// there is no network signal.
    /// </summary>
    private void saveUserCallBack(int status, string userAction,string actionTime)
    {
        TempRunInfo.SaveUserActionFile(status, userAction, actionTime);
    }
    /// <summary>
    /// 根据cell名称记录player当前所在的cell
    /// </summary>
    /// <param name="name"></param>
    public void SelectMyPlayCell(string name)
    {
        // Cell models are named with their creation number, so names that do not parse as integers
        // are ignored entirely.
        int number = 0;
        if (!int.TryParse(name, out number))
        {
            return;
        }
        // Reaching any cell numbered 1 or higher marks the run as started.
        if (number >= 1)
        {
            isPlayingGame = true;
        }
       
        // Landing work runs only while a jump is flagged and m_playerJump is exactly 0.5.
        if (isPlayerJump)
        {
            if (m_playerJump == 0.5f)
            {
                // Gravity is set so that a jump of height m_playerJumpHight spans m_playerJumpPos
                // at run speed: g = 8hv²/d². Example: h = 2, v = 10, d = 20 gives 8·2·100/400 = 4,
                // so gravity becomes (0, -4, 0).
                m_playerGev = 8 * m_playerJumpHight * (m_playerRunSpeed * m_playerRunSpeed) / (m_playerJumpPos * m_playerJumpPos);
                Physics.gravity = new Vector3(0,-m_playerGev,0);
                if (m_player.animation.IsPlaying("jump"))
                {
                    m_player.animation.Play("run");
                }

                cellSetPlay.openDust();
                if (rainOff != null)
                {
                    rainOff.isCloseRin(true);
                }
                // Resetting m_playerJump to -1 and jumpVel to JUMPVEL means this landing block
                // cannot run again until a new jump sets them.
                isPlayerJump = false;
                m_playerJump = -1;
                jumpVel = JUMPVEL;
                // A one-off animation that was still playing is replaced by run, and battleTime
                // restarts, but only for a living player.
                if (isPlayingAnm&&!isDead)
                {
                    battleTime = 0;
                    if (m_playHouseRun.enabled)
                    {
                        m_playHouseRun.Play();
                    }
                    m_player.animation.Play("run");
                    isPlayingAnm = false;
                }
                // A boss attack that was pending at landing plays BossBattle now and is consumed.
                if (BattleBoss)
                {
                    m_player.animation.Play("BossBattle");
                    BattleBoss = false;
                }
            }
        }
        // The newbie-guide block sits inside the cell loop, so while the guide is on,
        // DigitalNewPlay(number) runs once per entry in m_cells.
        for (int i = 0; i < m_cells.Count;i++)
        {
            if (isNewBieGuide)
            {
                digital.DigitalNewPlay(number);
                    // Cell "45" ends the guide: it builds the normal map, stores the guide as done
                    // and logs one action. Because isNewBieGuide is cleared, this happens once.
                    if (name == "45")
                    {
                        isNewBieGuide = false;
                        isCreateCellObstacle = true;
                        //////生成正常地图，创建积分文件
                        digital.CreateNotNewBieGuide();
                        digital.DelectOverNewManager();
                        TempRunInfo.UpdatePlayNewbieGuide("1");
                        isCreateNewBieGui = false;
                        string actionTime = string.Empty;
                        // The action text is "sg_new_e_" plus the network type. It goes to
                        // WeiboBoard when there is signal; otherwise it is saved locally with
                        // status -1 and the current milliseconds as its time.
                        actionTime = "sg_new_e_" + PluginInterface.GetNetworkType();
                        if (PluginInterface.GetNetSignal() != 0)
                        {
                            WeiboBoard.SaveUserAction(saveUserCallBack, actionTime, 0);
                        }
                        else
                        {
                            saveUserCallBack(-1, actionTime, Util.currentTimeMillis().ToString());
                        }
                    }
            }
            stCell cell = m_cells[i];
            
            // The player's cell is found by matching the model name.
            if (cell.CellModel != null && cell.CellModel.name == name)
            {
                m_playerCell = m_cells[i];
                // A Bridge cell with isChangeSeeLook switches the see flags on. A Stone one
                // switches them off, but only when the isloading branch above did not fire this
                // call.
                if (m_playerCell.isChangeSeeLook && m_playerCell.CellTheme == enCellTheme.Bridge)
                {
                    isStatePrintRunBest = true;
                    isInvincibleSeePrint = true;
                    isClierCellSee = true;
                }
                if (number >= 1 && isloading)
                {
                    isloading = false;
                }
                else if (m_playerCell.isChangeSeeLook && m_playerCell.CellTheme == enCellTheme.Stone)
                {
                    isCreateStateChangeSeeCell = false;
                    isStatePrintRunBest = false;
                    isInvincibleSeePrint = false;
                    isClierCellSee = false;
                }
                // isChangeTheme is set to 2 on a ChangeTheme cell.
                if (m_playerCell.CellType == enCellType.ChangeTheme)
                {
                    isChangeTheme = 2;
                }
                // Reparses the same name, so this always equals number.
                playerCellNumber = int.Parse(m_playerCell.CellModel.name);
                // A cell carrying PlayOneIsFourStone plays its playOne animation and resets
                // fourOxString to -1.
                if(cell.CellModel.GetComponent<PlayOneIsFourStone>()){
                    
                        cell.CellModel.animation.Play("playOne");
                        
                        fourOxString = -1;
                    
                }
            }
        }
        // Parsing cannot fail here because TryParse already succeeded. Example: name "2" enables
        // player control and stops obstacle creation, as do 0, 1 and 3.
        if (int.Parse(name) <= 3)
        {
            isPlayGameControl = true;
            isCreateCellObstacle = false;
        }

    }

    /// <summary>
    /// 转弯创建cell切换新的路径
    /// </summary>
    public void TurnLeftAndRight(float monsx,float monsy,float monsz)
    {
        // A turn is only processed while the player's facing differs from the current cell's
        // direction. monsx and monsz give the turning point.
        if (m_playerDirection != m_playerCell.CellDirection)
        {
        UnityEngine.Debug.Log("TurnLeftAndRight: " + m_playerNextDirection);
        Vector3 pos = m_player.transform.position;
            // Each branch pairs a target direction with an approach direction. The turn is
            // accepted when the player's coordinate on the approach axis lies from 3 before the
            // turning point up to, but not including, 2 past it. An invincible player is accepted
            // anywhere past the 3-before mark.
            if (m_playerNextDirection == enCellDir.North)
            {
                
                if (m_previousCellDirection == enCellDir.East)
                {
                    // Example: approaching East with monsx = 50 accepts x in [47, 52). With
                    // isInvincible, any x ≥ 47 is accepted.
                    if (m_player.transform.position.x >= monsx - 3)
                    {
                        if (m_player.transform.position.x < monsx + 2 || isInvincible)
                        {
                            TrunRun = true;
                            sF.isSmer = false;
                            isTurnNow = false;
                            // On a fork cell the chosen branch is committed here. The last cell in
                            // m_cells takes the new direction, the player's cell becomes a plain
                            // TurnLeft or TurnRight, and CreateNewCellsIfNeeded builds track
                            // onward.
                            if (m_playerCell.CellType == enCellType.TurnLeftAndRight)
                            {
                                isStopCreate = false;
                                m_cells[m_cells.Count - 1].CellDirection = enCellDir.North;
                                m_playerCell.CellType = enCellType.TurnLeft;
                                CreateNewCellsIfNeeded(false, true);
                            }
                            
                            // A left turn subtracts playerChangeDir from the yaw and a right turn
                            // adds it.
                            m_playerYaw = m_playerYaw - playerChangeDir;
                            m_player.rigidbody.MoveRotation(Quaternion.Euler(0, m_playerYaw, 0));
                            // The new direction is committed only when the yaw reaches the target
                            // angle: 0 for North, 180 for South, 90 or 270 in absolute modulo for
                            // East and West. Until then TrunRun stays true. Example: yaw 90 facing
                            // East minus 90 gives 0, which commits North.
                            if (Mathf.Abs(m_playerYaw % 360) == 0)
                            {
                                m_previousCellDirection = enCellDir.North;
                                m_playerDirection = enCellDir.North;
                                TrunRun = false;

                            }

                            // pos was read before any movement. The player is snapped onto the
                            // turning point along the old axis only when invincible; otherwise it
                            // keeps its offset within the window.
                            pos.x = monsx;
                            playDirNow = Direction.target;
                            if (isInvincible)
                            {
                                m_player.transform.position = pos;
                            }
                            // Moves 0.7 along the transform's current local forward.
                            m_player.transform.Translate(Vector3.forward*0.7f);
                            // Exactly one of rowerN, rowerE, rowerW and rowerS stays active,
                            // matching the new direction.
                            NGUITools.SetActive(rowerN, true);
                            NGUITools.SetActive(rowerE, false);
                            NGUITools.SetActive(rowerW, false);
                            NGUITools.SetActive(rowerS, false);
                        }
                    }
                }

                // Coming from the West, the window is mirrored: x from monsx + 3 down to just
                // above monsx - 2.
                if (m_previousCellDirection == enCellDir.West)
                {
                        if (m_player.transform.position.x <= monsx + 3)
                        {
                            if(m_player.transform.position.x >monsx -2 || isInvincible)
                            {
                            sF.isSmer = false;
                            TrunRun = true;
                            isTurnNow = false;
                            if (m_playerCell.CellType == enCellType.TurnLeftAndRight)
                            {
                                isStopCreate = false;
                                m_cells[m_cells.Count - 1].CellDirection = enCellDir.North;
                                m_playerCell.CellType = enCellType.TurnRight;
                                CreateNewCellsIfNeeded(false, true);
                            }
                            m_playerYaw = m_playerYaw + playerChangeDir;
                            m_player.rigidbody.MoveRotation(Quaternion.Euler(0, m_playerYaw, 0));
                            if (Mathf.Abs(m_playerYaw % 360) == 0)
                            {
                                m_previousCellDirection = enCellDir.North;
                                m_playerDirection = enCellDir.North;
                                TrunRun = false;

                            }
                            pos.x = monsx;
                            // In this branch the Translate runs before the invincible snap, so for
                            // an invincible player the snap replaces the 0.7 step.
                            m_player.transform.Translate(Vector3.forward * 0.7f);
                            playDirNow = Direction.target;
                            if (isInvincible)
                            {
                                m_player.transform.position = pos;
                            }
                            NGUITools.SetActive(rowerN, true);
                            NGUITools.SetActive(rowerE, false);
                            NGUITools.SetActive(rowerW, false);
                            NGUITools.SetActive(rowerS, false);
                        }
                    }
                }

            }
            // South follows the same pattern; here the target yaw is 180 in absolute modulo.
            if (m_playerNextDirection == enCellDir.South)
            {
                if (m_previousCellDirection == enCellDir.East)
                {
                    if (m_player.transform.position.x >= monsx - 3)
                    {
                        if (m_player.transform.position.x < monsx + 2 || isInvincible)
                        {
                            sF.isSmer = false;
                            TrunRun = true;
                            isTurnNow = false;
                            if (m_playerCell.CellType == enCellType.TurnLeftAndRight)
                            {
                                isStopCreate = false;
                                m_cells[m_cells.Count - 1].CellDirection = enCellDir.South;
                                m_playerCell.CellType = enCellType.TurnRight;
                                CreateNewCellsIfNeeded(false, true);
                            }
                            m_playerYaw = m_playerYaw + playerChangeDir;
                            m_player.rigidbody.MoveRotation(Quaternion.Euler(0, m_playerYaw, 0));
                            if (Mathf.Abs(m_playerYaw % 360) == 180)
                            {
                                m_previousCellDirection = enCellDir.South;
                                m_playerDirection = enCellDir.South;
                                TrunRun = false;

                            }
                            pos.x = monsx;
                            playDirNow = Direction.target;
                            if (isInvincible)
                            {
                                m_player.transform.position = pos;
                            }
                            m_player.transform.Translate(Vector3.forward*0.7f);
                            NGUITools.SetActive(rowerN, false);
                            NGUITools.SetActive(rowerE, false);
                            NGUITools.SetActive(rowerW, false);
                            NGUITools.SetActive(rowerS, true);
                        }
                    }
                }

                if (m_previousCellDirection == enCellDir.West)
                {
                        if (m_player.transform.position.x <= monsx + 3)
                        {
                            if (m_player.transform.position.x > monsx - 2 || isInvincible)
                            {
                            TrunRun = true;
                            sF.isSmer = false;
                            isTurnNow = false;
                            if (m_playerCell.CellType == enCellType.TurnLeftAndRight)
                            {
                                isStopCreate = false;
                                m_cells[m_cells.Count - 1].CellDirection = enCellDir.South;
                                m_playerCell.CellType = enCellType.TurnLeft;
                                CreateNewCellsIfNeeded(false, true);
                            }
                            m_playerYaw = m_playerYaw - playerChangeDir;
                            m_player.rigidbody.MoveRotation(Quaternion.Euler(0, m_playerYaw, 0));
                            if (Mathf.Abs(m_playerYaw % 360) == 180)
                            {
                                m_previousCellDirection = enCellDir.South;
                                m_playerDirection = enCellDir.South;
                                TrunRun = false;

                            }
                            pos.x = monsx;
                            playDirNow = Direction.target;
                            if (isInvincible)
                            {
                                m_player.transform.position = pos;
                            }
                            m_player.transform.Translate(Vector3.forward * 0.7f);
                            NGUITools.SetActive(rowerN, false);
                            NGUITools.SetActive(rowerE, false);
                            NGUITools.SetActive(rowerW, false);
                            NGUITools.SetActive(rowerS, true);
                        }
                    }
                }

            }

            // East and West turns test z against monsz, because the approach is along the
            // north–south axis.
            if (m_playerNextDirection == enCellDir.East)
            {
                if (m_previousCellDirection == enCellDir.North)
                {
                        if (m_player.transform.position.z >= monsz - 3)
                        {
                            if (m_player.transform.position.z < monsz + 2 || isInvincible)
                            {
                            TrunRun = true;
                            sF.isSmer = false;
                            isTurnNow = false;
                            if (m_playerCell.CellType == enCellType.TurnLeftAndRight)
                            {
                                isStopCreate = false;
                                m_cells[m_cells.Count - 1].CellDirection = enCellDir.East;
                                m_playerCell.CellType = enCellType.TurnRight;
                                CreateNewCellsIfNeeded(false, true);
                            }
                            m_playerYaw = m_playerYaw + playerChangeDir;
                            m_player.rigidbody.MoveRotation(Quaternion.Euler(0, m_playerYaw, 0));
                            // Checking both 90 and 270 accepts either east–west facing regardless
                            // of the yaw's sign. C#'s % keeps the sign, so -90 also gives 90.
                            if (Mathf.Abs(m_playerYaw % 360) == 90 || Mathf.Abs(m_playerYaw % 360) ==270)
                            {
                                m_previousCellDirection = enCellDir.East;
                                m_playerDirection = enCellDir.East;
                                TrunRun = false;

                            }
                            pos.z = monsz;
                            m_player.transform.Translate(Vector3.forward*0.7f);
                            playDirNow = Direction.target;
                            if (isInvincible)
                            {
                                m_player.transform.position = pos;
                            }
                            NGUITools.SetActive(rowerN, false);
                            NGUITools.SetActive(rowerE, true);
                            NGUITools.SetActive(rowerW, false);
                            NGUITools.SetActive(rowerS, false);
                        }

                    }

                }
                else if (m_previousCellDirection == enCellDir.South)
                {
                        // Coming from the South, the z window runs from monsz + 3 down to just
                        // above monsz - 2.
                        if (m_player.transform.position.z <= monsz + 3)
                        {
                            if (m_player.transform.position.z > monsz - 2 || isInvincible)
                            {
                            TrunRun = true;
                            sF.isSmer = false;
                            isTurnNow = false;
                            if (m_playerCell.CellType == enCellType.TurnLeftAndRight)
                            {
                                isStopCreate = false;
                                m_cells[m_cells.Count - 1].CellDirection = enCellDir.East;
                                m_playerCell.CellType = enCellType.TurnLeft;
                                CreateNewCellsIfNeeded(false, true);
                            }
                            m_playerYaw = m_playerYaw - playerChangeDir;
                            m_player.rigidbody.MoveRotation(Quaternion.Euler(0, m_playerYaw, 0));
                            if (Mathf.Abs(m_playerYaw % 360) == 90 || Mathf.Abs(m_playerYaw % 360) == 270)
                            {
                                m_previousCellDirection = enCellDir.East;
                                m_playerDirection = enCellDir.East;
                                // Only this branch also retypes the player's cell to TurnLeft when
                                // the turn completes.
                                m_playerCell.CellType = enCellType.TurnLeft;
                                TrunRun = false;

                            }
                            pos.z = monsz;
                            m_player.transform.Translate(Vector3.forward*0.7f);
                            playDirNow = Direction.target;
                            if (isInvincible)
                            {
                                m_player.transform.position = pos;
                            }
                            NGUITools.SetActive(rowerN, false);
                            NGUITools.SetActive(rowerE, true);
                            NGUITools.SetActive(rowerW, false);
                            NGUITools.SetActive(rowerS, false);
                        }

                    }
                }
            }

            // West mirrors East; the same 90-or-270 check ends the turn.
            if (m_playerNextDirection == enCellDir.West)
            {
                if (m_previousCellDirection == enCellDir.North)
                {
                        if (m_player.transform.position.z >= monsz - 3)
                        {
                            if (m_player.transform.position.z < monsz + 2 || isInvincible)
                            {
                            TrunRun = true;
                            sF.isSmer = false;
                            isTurnNow = false;
                            if (m_playerCell.CellType == enCellType.TurnLeftAndRight)
                            {
                                isStopCreate = false;
                                m_cells[m_cells.Count - 1].CellDirection = enCellDir.West;
                                m_playerCell.CellType = enCellType.TurnLeft;
                                CreateNewCellsIfNeeded(false, true);
                            }
                            m_playerYaw = m_playerYaw - playerChangeDir;
                            m_player.rigidbody.MoveRotation(Quaternion.Euler(0, m_playerYaw, 0));
                            if (Mathf.Abs(m_playerYaw % 360) ==270 || Mathf.Abs(m_playerYaw % 360) ==90)
                            {
                                m_previousCellDirection = enCellDir.West;
                                m_playerDirection = enCellDir.West;
                                TrunRun = false;

                            }
                            pos.z = monsz;
                            m_player.transform.Translate(Vector3.forward*0.7f);
                            playDirNow = Direction.target;
                            if (isInvincible)
                            {
                                m_player.transform.position = pos;
                            }
                            NGUITools.SetActive(rowerN, false);
                            NGUITools.SetActive(rowerE, false);
                            NGUITools.SetActive(rowerW, true);
                            NGUITools.SetActive(rowerS, false);
                        }
                    }

                }
                if (m_previousCellDirection == enCellDir.South)
                {
                        if (m_player.transform.position.z <= monsz + 3)
                        {
                            if (m_player.transform.position.z > monsz - 2 || isInvincible)
                            {
                            TrunRun = true;
                            sF.isSmer = false;
                            isTurnNow = false;
                            if (m_playerCell.CellType == enCellType.TurnLeftAndRight)
                            {
                                isStopCreate = false;
                                m_cells[m_cells.Count - 1].CellDirection = enCellDir.West;
                                m_playerCell.CellType = enCellType.TurnRight;
                                CreateNewCellsIfNeeded(false, true);
                            }

                            m_playerYaw = m_playerYaw + playerChangeDir;
                            m_player.rigidbody.MoveRotation(Quaternion.Euler(0, m_playerYaw, 0));
                            // This commit check is the same as the one in the North-approach
                            // branch above.
                            if (Mathf.Abs(m_playerYaw % 360) == 270 || Mathf.Abs(m_playerYaw % 360) == 90)
                            {
                                m_previousCellDirection = enCellDir.West;
                                m_playerDirection = enCellDir.West;
                                TrunRun = false;

                            }
                            pos.z = monsz;
                            playDirNow = Direction.target;
                            if (isInvincible)
                            {
                                m_player.transform.position = pos;
                            }
                            m_player.transform.Translate(Vector3.forward*0.7f);
                            NGUITools.SetActive(rowerN, false);
                            NGUITools.SetActive(rowerE, false);
                            NGUITools.SetActive(rowerW, true);
                            NGUITools.SetActive(rowerS, false);
                        }
                    }

                }
            }
        }
    }



    /// <summary>
    /// 删除整个游戏场景
    /// </summary>
    /// <param name="isOver">游戏结束＝true</param>
    private void DestroyAllCells(bool isOver)
    {

        //Clear out all old cells
        for (int i = m_cells.Count - 1; i >= 0; i--)
        {


            // Cells are visited from the end so that RemoveAt(i) never shifts an entry not yet
            // visited. Each cell's deco, coins, boss attack object, mines and stone are destroyed
            // before its model.
            if (m_cells[i].m_deco.Count > 0)
            {
                for (int j = m_cells[i].m_deco.Count - 1; j >= 0; j--)
                {
                    YYDestroy(m_cells[i].m_deco[j]);
                }
                m_cells[i].m_deco.Clear();
            }

            // Coins go through _destroyCoin rather than YYDestroy.
            if (m_cells[i].m_coins.Count > 0)
            {
                for (int j = m_cells[i].m_coins.Count - 1; j >= 0; j--)
                {
                    _destroyCoin(m_cells[i].m_coins[j]);
                }
            }
            // The coin list is cleared even when it was already empty.
            m_cells[i].m_coins.Clear();
            if (m_cells[i].m_BossAttackList != null)
            {
                YYDestroy(m_cells[i].m_BossAttackList);
                m_cells[i].m_BossAttackList = null;
            }

            if (m_cells[i].m_mines.Count > 0)
            {
                for (int j = m_cells[i].m_mines.Count - 1; j >= 0; j--)
                {
                    YYDestroy(m_cells[i].m_mines[j]);
                }
                m_cells[i].m_mines.Clear();
            }
            // Destroying a cell's stone also clears the class-wide newStone and fourStone flag, so
            // no stone state outlives the track.
            if (m_cells[i].fourStone != null)
            {
                YYDestroy(m_cells[i].fourStone);
                m_cells[i].fourStone = null;
                newStone = null;
                fourStone = false;
            }
            YYDestroy(m_cells[i].CellModel);
            m_cells.RemoveAt(i);
        }
        // Distance and coin counters are reset only at game over. Other callers keep the run's
        // totals.
        if (isOver)
        {
            m_distanceRun = 0;
            m_playerDist = 0;
            m_coinsCollected = 0;

        }
        // The list is already empty after the loop; a fresh list then replaces it.
        m_cells.Clear();
        m_cells = new List<stCell>();
        // Coins held in m_coinCache are destroyed separately from the per-cell coins above, and
        // m_prefabs is emptied after them.
        for (int i = 0; i < m_coinCache.Count; ++i)
        {
            YYDestroy(m_coinCache[i].coinCreated);

        }
       
        m_coinCache.Clear();
        
        m_prefabs.Clear();
        
    }
    public void DistroyStone()
    {
      
        // Only runs while newStone is set. Every cell's stone is destroyed, and newStone and
        // fourStone are cleared on the first one found.
        if (newStone != null)
        {
            for (int i = m_cells.Count - 1; i >= 0; i--)
            {
                    if (m_cells[i].fourStone != null)
                    {
                        YYDestroy(m_cells[i].fourStone);
                        m_cells[i].fourStone = null;
                        newStone = null;
                        fourStone = false;
                    }
            }
        }
    }



    /// <summary>
    /// 创建起始位置和障碍物时候调用
    /// </summary>
    private void CreateCells()
    {
        //Create the initial #1 cell. create in place at zero rotational offset
        stCell m_initCell = new stCell(Vector3.zero, enCellDir.North, enCellType.Run);

        // The seed cell sits at the origin facing North as a Stone Run cell at
        // m_tileBaseHeightRuin. Scene 4 switches it to Bridge with the bridge tile.
        GameObject tileModel = YYGetPrefab(levelName + "/Prefabs/m_ITile");
        m_initCell.CellPosition.y = m_tileBaseHeightRuin;
        m_initCell.CellTheme = enCellTheme.Stone;
        if (ScenesId == 4)
        {
            m_initCell.CellTheme = enCellTheme.Bridge;
            tileModel = YYGetPrefab(levelName + "/Prefabs/Bridge_ITile");
        }
        GameObject go = YYInstantiate(tileModel, m_initCell.CellPosition, Quaternion.identity);
        go.transform.parent = transform;
        // The model is named with the running cell number, which SelectMyPlayCell later parses to
        // find the player's cell. The counter is then advanced for the next cell.
        go.name = nextCellNumber.ToString();
        nextCellNumber++;
        m_initCell.CellModel = go;

        m_cells.Add(m_initCell);
        // The seed cell must be in m_cells before the call that extends the track from it.
        CreateNewCellsIfNeeded(true, false);
    }
    /// <summary>
    /// 创建障碍物
    /// </summary>
    /// <param name="cell">当前cell，经过op随机赋值交给CreateCell（中转赋值）</param>
    private void CreateObstacle(stCell cell)
    {

        // No obstacle is placed next to any turn cell on any side, on a ChangeTheme cell, or on a
        // cell with isChangeSeeLook.
        if (cell.NeighbourE != null)
        {
            if (cell.NeighbourE.CellType == enCellType.TurnLeft || cell.NeighbourE.CellType == enCellType.TurnRight || cell.NeighbourE.CellType == enCellType.TurnLeftAndRight)
            {
                return;
            }
        }
        if (cell.NeighbourW != null)
        {
            if (cell.NeighbourW.CellType == enCellType.TurnLeft || cell.NeighbourW.CellType == enCellType.TurnRight || cell.NeighbourW.CellType == enCellType.TurnLeftAndRight)
            {
                return;
            }
        }
        if (cell.NeighbourN != null)
        {
            if (cell.NeighbourN.CellType == enCellType.TurnLeft || cell.NeighbourN.CellType == enCellType.TurnRight || cell.NeighbourN.CellType == enCellType.TurnLeftAndRight)
            {
                return;
            }
        }
        if (cell.NeighbourS != null)
        {
            if (cell.NeighbourS.CellType == enCellType.TurnLeft || cell.NeighbourS.CellType == enCellType.TurnRight || cell.NeighbourS.CellType == enCellType.TurnLeftAndRight)
            {
                return;
            }
        }
        if (cell.CellType == enCellType.ChangeTheme)
        {
                        return;
                    }
        if (cell.isChangeSeeLook)
        {
            return;
        }
             
        // Only plain Run cells get obstacles, and only outside the boss battle, when
        // isCreateITitle is off, while not invincible, and after the first two cells.
        if (!isBossBattle && !isCreateITitle && !isInvincible && cell.CellType == enCellType.Run)
        {
        if (nextCellNumber > 2)
        {
            // Every obstacle passes the m_percentZhangAi roll first. A failed roll leaves the cell
            // as Run.
            if (CheckFlagByPercent(GetPercent(m_percentZhangAi)))
            {
                // Only even values of nextCellNumber can roll the double obstacle. Odd values, and
                // even ones that fail the roll, fall through to the ledge and single-obstacle
                // choices.
                if (nextCellNumber % 2 ==0 && CheckFlagByPercent(GetPercent(m_percentShuangZhangAi))){//双数随机创建双崖或双桩障碍物
                    cell.CellType = enCellType.TwoZhangAi;
                    cell.CellPosition.y = m_tileBaseHeightRuin;
                }
                else {
                    // isLeder stops two ledges in a row: it is set after a ledge and cleared when
                    // a single obstacle is chosen or the cell stays Run.
                    if (CheckFlagByPercent(GetPercent(m_percentDanBianQiaoZhangAi))&&!isLeder)
                    {
                           // CellFlag 1 marks the variant chosen by the second roll. It is also
                           // barred while isCreateStateChangeSeeCell is set; otherwise CellFlag is
                           // 0. Either way the side is 50/50.
                           if (CheckFlagByPercent(GetPercent(m_percentDanBianQiaoChang)) && !isLeder && !isCreateStateChangeSeeCell) {
                               cell.CellFlag = 1;
                               cell.CellType = enCellType.LedgeRight;
                               if (CheckFlagByPercent(50))
                               {
                                   cell.CellType = enCellType.LedgeLeft;
                               }
                               cell.CellPosition.y = m_tileBaseHeightRuin;
                               isLeder = true;
                           }
                          else
                          {
                                     cell.CellFlag = 0;
                                     cell.CellType = enCellType.LedgeRight;
                                     if (CheckFlagByPercent(50))
                                     {
                                         cell.CellType = enCellType.LedgeLeft;
                                     }
                                     cell.CellPosition.y = m_tileBaseHeightRuin;
                                     isLeder = true;
                                }

                             
                    }
            
                    else {
                        
                        /////////////单个障碍物设置
                        isLeder = false;

                        // Random.Range with int arguments excludes its upper bound, so the choice
                        // is 0–3. In scene 4 it is 0–4, but only when creation is not stopped, no
                        // change-see cell is pending and no stone exists.
                        int obstacleChoiceCount = 4;
                        if (ScenesId == 4 && !isStopCreate && !isCreateStateChangeSeeCell && newStone==null)
                        {
                            obstacleChoiceCount = 5;
                        }
                int obstacleChoice = Random.Range(0, obstacleChoiceCount);
                switch (obstacleChoice)
                {
                    // A jump gap needs a previous cell whose CellFlag is not 2. Otherwise the cell
                    // stays Run.
                    case 0:
                        stCell prevCell = previousCell(cell);
                        if (prevCell != null)
                        {
                            if (prevCell.CellFlag != 2)
                            {
                                    //Spawn jump gap
                                    cell.CellType = enCellType.JumpGap;
                                    cell.CellPosition.y = m_tileBaseHeightRuin;
                            }
                        }
                        break;
                    case 1:
                        //Spawn jump obstacle
                        cell.CellType = enCellType.JumpObstacle;
                        cell.CellPosition.y = m_tileBaseHeightRuin;
                        break;
                    case 2:
                        //Spawn duck obstacle
                        cell.CellType = enCellType.DuckObstacle;
                        cell.CellPosition.y = m_tileBaseHeightRuin;
                        break;
                    case 3:
                        ///Spawn two rotate
                        cell.CellType = enCellType.SpecialTwoRotate;
                        cell.CellPosition.y = m_tileBaseHeightRuin;
                        break;
                    // Choice 4 only sets the fourStone flag and leaves the cell as Run, so the
                    // check below also clears isLeder.
                    case 4:
                        fourStone = true;
                        break;
                }
              }
            }
         }
            
        }
        }
        // Any cell left as Run, whether skipped or not, ends a ledge streak.
        if(cell.CellType == enCellType.Run)
        {
            isLeder = false;
        }
            
    }

    /// <summary>
    /// 上一个cell
    /// </summary>
    private stCell previousCell(stCell cell)
    {
        stCell previous = null;
        // The previous cell is the neighbour opposite the cell's own direction. The result is null
        // when that neighbour is missing or the direction matches none of the four.
        switch (cell.CellDirection)
        {
            case enCellDir.North: previous = cell.NeighbourS; break;
            case enCellDir.South: previous = cell.NeighbourN; break;
            case enCellDir.East: previous = cell.NeighbourW; break;
            case enCellDir.West: previous = cell.NeighbourE; break;
        }
        return previous;
    }
}
