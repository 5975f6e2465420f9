/*
 * Runs one run of the endless path game. retayContNow resets the run state, rebuilds the cell list
 * and spawns the player. CreateNewCellsIfNeeded appends new path cells, dresses them and destroys
 * the cells the player has left behind. CreatePlayer and CreateBoss spawn the characters and
 * orient them from the player's current cell, and UpdatePlayDirtion turns a swipe into a turn,
 * jump or slide. Cell models carry integer names, which several methods parse to compare a cell's
 * order with the player's cell. The isCreatIng flag keeps cell creation and cleanup from running
 * over each other.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class csTempleRun : MonoBehaviour
{
    /// <summary>
    /// Restarts a run in place: clears the run flags, counters and timers, destroys the old cells
    /// and bosses, restores the starting obstacle settings, then builds fresh cells and a new
    /// player.
    /// </summary>
    void retayContNow()
    {
        m_isPreInstanced = false;
        m_preInstanceFlag = 1;
        m_preInstanceIndex = 0;
        m_foodStored = 0;
        m_nextDistanceFoodStep = 500;//下一次刷新糯米饭的距离
        m_nextDistanceFoodStore = 500;//下一次保存糯米饭的距离
        m_nextDistanceFoodFinally = 400;//最大的保存糯米饭的距离数

        changeTheme = 0;

        AndroidCreateUseBeborn = false;

        // Old cells are destroyed before m_cells is replaced with an empty list, so nothing keeps
        // references to the old cell objects.
        DestroyAllCells(false);//销毁老的单元格

        fourStone = false;
        newStone = null;

        isCreateFoodNowCell = false;


        isDead = false;
        digital.retyGame();

        m_cells = new List<stCell>();

        isStopCreate = false;//停止创建

        maxFenshu = 0;

        isPassPause = false;//按照返回键

        LoadExp();//加载经验院子

        UpdateShopPorpLevel();

        TempRunInfo.DideWeiBoFaSong = false;

        isInvincible = false;

        // The number of cells kept ahead of the player depends on the quality setting: 5 on high
        // quality, 6 otherwise.
        if (PluginInterface.UseQualityHigh())
        {
            m_maxCells = 5;
        }
        else
        {
            m_maxCells = 6;
        }

        m_playerTimer = 0.0f;

        //位移时间
        m_playerSlide = -1.0f;
        //重置时间
        m_resetTimer = 0.0f;

        m_playerYaw = 0.0f;

        isLockUnlock = false;
        isDiaoChanUnlock = false;

        TwinkleTime = 0.0f;//计时器恢复
        isTwoTimes = false;
        booksEf.isWu = false;

        //重生计数器从零开始
        isNotUseBeborn = false;

        isOnePlay = false;//反弹的层数设置为范默认

        m_distanceRun = 0.0f;
        m_statePorpDistance = 0.0f;
        saveDistShowFriend = 0.0f;//路人的距离恢复

        isShowFriendsDeath = false;//玩家死的时候不出现路人
        isCreateingDeathLine = false;
        // Both values are set back to -20 at each restart.
        killkimi = -20f;
        injkimi = -20f;//路人飘屑的层数重置

        m_DistTime = m_DistTimeState;//时间计数器
        isBossBattleChangeCamera = false;

        ChangeSeeCard = false;
        isBossRunTime = false;//出现boss的计时器

        isloading = true;//打开遮罩层

        isOpenUseBeborn = false;

        isCreateChangeSeeNum = 0;

        //取消全屏锁定
        if (SeeCanCamer.enabled)
        {
            SeeCanCamer.Stop();
        }
        ChangeSeeTrue = false;

        // Scene 4 starts with the view change off and the invincible fog shown. Every other scene
        // starts with the view change on and the fog hidden.
        if (ScenesId == 4)
        {
            ChangeSeeIn = false;
            ChangeSeeInSet = false;

            isInvincibleSeePrint = true;//无敌白雾是否出现
            isClierCellSee = true;
        }
        else
        {
            ChangeSeeIn = true;
            ChangeSeeInSet = true;

            isInvincibleSeePrint = false;//无敌白雾是否出现
            isClierCellSee = false;
            isCreateChangeSeeNum = 0;
        }

        isPlayNewPeper = false;//新手引导 为真的时候 -》 地板卡顿问题

        isDideOver = false;

        changeSeeTimeTwo = 0.5f;//换视图前摇的时间

        inInvTime = 0f;//无敌情况下中心点的计算

        InvincibleChangeSee = false;//无敌的角度截取时间

        isChangeTheme = 2;//瀑布地图切换

        isPlayerJump = false;

        BossAttackList = new List<GameObject>();

        isCreateStateChangeSeeCell = false;//新手引导时，第一个单元格也会出现换视图的按钮

        m_playerJump = -1f;//主角往上跳的射线设置为-1

        // Scenes 1, 3 and 4 use 9 and scene 2 uses 9.5. Any other scene id keeps whatever value
        // twoType already had.
        if (ScenesId == 1 || ScenesId == 3 || ScenesId == 4)
        {
            twoType = 9f;
        }
        else if (ScenesId == 2)
        {
            mokeDie.active = true;
            twoType = 9.5f;
        }

        isTrfficInvincible = false;//boss相关的逻辑

        TrunRun = false;//第一次检测的判断

        BossBattle = false;
        BossBattleTime = 0f;

        isCreateITitle = false;

        BossTimeDigital = 1f;//boss出现的前提变量

        sF.height = m_defaultCameraHeight;

        isLeder = false;

        isChangeSeeObjectRunBest = 0f;
        isStatePrintRunBest = false;

        isChangeSee = false;//镜头的换角度
        changeSeeTimer = 0f;//物件死亡的前摇

        isBattleEffectsPlay =true;//战斗的特效

        killerRun.receverNumber();
        playerBlaod.clearAngerLine();
        playerBlaod.clearBloodLine();
        playerBlaod.RetryBlaod();
        ObstacleStrNum = stateObstacleStrNum;//起始路障层数
        // The second boss is destroyed only in scene 3, and only when a first boss exists. Both
        // references are left pointing at destroyed objects.
        if (m_Boss != null)
        {
            YYDestroy(m_Boss);
            if (ScenesId == 3)
            {
                YYDestroy(m_BossTwo);
            }
        }

        isBossBattle = false;
        isCreateBossImg = false;
        isBossBattleChangeCamera = false;//换视图镜头的归位(boss战斗切换的问题)
        stateBattleBossKill = false;
        isStateBoss = false;
        BattleBoss = false;

        InvincibleUpdateSpeed = false;//无敌的速度

        // The three obstacle limits all restart from the same starting ledge value.
        ObstacleLedge = stateObstacleLedge;
        miniObstacle = stateObstacleLedge;
        MaxObstacle = stateObstacleLedge;
        turnLeftNum = stateturnLeftNum;
        LedgeHard = stateLedgeHard;
        linkTurnLeftHard = statelinkTurnLeftHard;

        // CreatePlayer reads m_cells[0], so the cells must be built first. The player is created
        // on the new first cell.
        CreateCells();
        CreatePlayer(false);

        if (SeeCanCamer.enabled)//开启全屏键
        {
            SeeCanCamer.Play();
        }

    }
    /// <summary>
    /// ForceCreate builds even when the list is full or creation is stopped, and outCells does the
    /// same. Cleanup of passed cells runs on every call that is not forced.
    /// </summary>
    private void CreateNewCellsIfNeeded(bool ForceCreate,bool outCells)
    {
        // && binds tighter than ||, so creation runs in three cases: the list is under m_maxCells
        // and creation is not stopped; ForceCreate is set; or outCells is set. In each case
        // isCreatIng must be false.
        if ((m_cells.Count < m_maxCells) &&  (isStopCreate == false) && (isCreatIng == false) || (ForceCreate == true) && (isCreatIng == false) || (outCells == true) && (isCreatIng == false))
        {
            // The old count marks where the new cells begin. CreateNextCell appends after the last
            // cell, and the loops below dress only indices from creatIn onward.
            int creatIn = m_cells.Count;


            // Set for the duration of the build so that a nested call cannot start a second build
            // or a cleanup.
            isCreatIng = true;
            if (!isNewBieGuide)
            {
                // Takes the last cell as the anchor, so m_cells must hold at least one cell here.
                CreateNextCell(m_cells[m_cells.Count - 1],creatIn);

                for (int i = creatIn; i < m_cells.Count; i++)
                {
                    CreateScenery(m_cells[i]);

                    // Obstacles are skipped while game control playback is on, while a four-way
                    // stone is active, or when cell obstacles are disabled.
                    if ((isPlayGameControl == false) && (fourStone == false) && (isCreateCellObstacle == true))
                    {
                        CreateObstacle(m_cells[i]);//大木牌创建限制
                    }
                    CreateCellModel(m_cells[i]);

                    // Coins are skipped during a boss battle, while a four-way stone is active,
                    // while the title is shown, or when cell obstacles are off.
                    if ((isBossBattle == false) && (fourStone == false) && (isCreateCellObstacle == true) && (isCreateITitle == false))
                    {
                        CreateCoins(m_cells[i]);
                    }


                }
            }
            else
            {
                // In the newbie guide, new cells get only their model and coins: no scenery and no
                // obstacles.
                CreateNextCell(m_cells[m_cells.Count - 1],creatIn);
                for (int i = creatIn; i < m_cells.Count; i++)
                {
                    CreateCellModel(m_cells[i]);
                    CreateCoins(m_cells[i]);
                }
            }
            isCreatIng = false;
        }

        //清除生成过的单元格
        if (!ForceCreate && !this.isCreatIng)
        {
            isCreatIng = true;


            for (int i = 0; i < m_cells.Count; i++)
            {
                // A cell is removed once its number is more than one behind the player's. For
                // example, with playerCellNumber 10 the cells numbered 8 and below go, and cell 9
                // stays. The model name must parse as an integer, or int.Parse throws.
                if ((m_cells[i].CellModel) && (int.Parse(m_cells[i].CellModel.name) < playerCellNumber - 1))
                {
                    // Decorations and coins are destroyed from the end of each list before the
                    // lists are cleared.
                    for (int j = m_cells[i].m_deco.Count - 1; j >= 0; j--)
                    {
                        YYDestroy(m_cells[i].m_deco[j]);
                    }
                    m_cells[i].m_deco.Clear();

                    for (int j = m_cells[i].m_coins.Count - 1; j >= 0; j--)
                    {
                        _destroyCoin(m_cells[i].m_coins[j]);
                    }
                    m_cells[i].m_coins.Clear();

                    //删除Boss的道具素材
                    if (m_cells[i].m_BossAttackList != null)
                    {
                        YYDestroy(m_cells[i].m_BossAttackList);
                        m_cells[i].m_BossAttackList = null;
                    }

                    //删除四岔路的素材菜单
                    if (m_cells[i].fourStone != null)
                    {
                        // Removing a cell that holds a four-way stone also clears the shared
                        // fourStone state, which lets obstacles and coins be created again.
                        YYDestroy(m_cells[i].fourStone);

                        newStone = null;
                        fourStone = false;
                    }

                    YYDestroy(m_cells[i].CellModel);

                    // Decrementing i after RemoveAt keeps the loop from skipping the element that
                    // moved into this index.
                    m_cells.RemoveAt(i);
                    i--;
                }
            }
            isCreatIng = false;
        }
    }

    /// <summary>
    /// Turns fractions of the screen into a pixel rectangle. For example, (0.5, 0.25, 0.1, 0.1) on
    /// an 800x600 screen gives x 400, y 150, width 80, height 60.
    /// </summary>
    public static Rect screenRect(float tx, float ty, float tw, float th)
    {
        float x = tx * Screen.width;
        float y = ty * Screen.height;
        float width = tw * Screen.width;
        float height = th * Screen.height;

        return new Rect(x, y, width, height);
    }

    /// <summary>
    /// Spawns the player on the first cell and sets gravity, animation speeds, camera targets and
    /// renderers. It also folds the last run's distance and coins into the bests before zeroing
    /// them. The isCreate argument is not read.
    /// </summary>
    private void CreatePlayer(bool isCreate)
    {
        // Gravity is 10 × jump height × speed² / jump distance². For example, height 2, speed 10
        // and distance 20 give 10×2×100/400 = 5. The value uses m_playerRunSpeed as it stands
        // before the speed is set back to the start value below.
        m_playerGev = (10 * m_playerJumpHight * (m_playerRunSpeed * m_playerRunSpeed)) / (m_playerJumpPos * m_playerJumpPos);
        Physics.gravity = new Vector3(0, -m_playerGev, 0);

        Vector3 stePos;
        // Scene 4 spawns the player at a fixed height of 4.2. Other scenes use m_playerBaseHeight.
        if (ScenesId == 4)
        {
            stePos = new Vector3(0, 4.2f, 0);
        }
        else
        {
            stePos = new Vector3(0, m_playerBaseHeight, 0);
        }

        //创建人默认的高度
        m_player = YYInstantiate(m_playerPrefab, stePos, Quaternion.identity);
        m_playerRunSpeed = (m_playerRunSpeedStart);
        m_playerRunSpeedNow = m_playerRunSpeed;
        // The run animation speed scales with the run speed times 0.8, multiplied by the frame
        // time of this call.
        m_player.animation["run"].speed = m_playerRunSpeed * Time.deltaTime * 0.8F;
        m_player.animation["jump"].speed = 0.7F;
        m_player.animation["tooBattle"].speed = 1.5F;
        m_player.animation["tooBattle"].wrapMode = WrapMode.Loop;
        m_player.animation["Injured"].speed = 0.7F;
        m_player.animation.Play("run");

        // The player starts on the first cell, with the current, next and previous directions all
        // set to that cell's direction, so no turn is pending.
        m_playerCell = m_cells[0];
        m_playerDirection = m_cells[0].CellDirection;
        m_playerNextDirection = m_cells[0].CellDirection;
        m_previousCellDirection = m_cells[0].CellDirection;
        // -1 is the resting value of the jump variable. UpdatePlayDirtion accepts a jump or slide
        // swipe only while m_playerJump is at or below -1.
        m_playerJump = -1f;
        m_playerYvel = 0.0f;
        m_playerSlide = 0f;

        isStateBoss = false;
        isBossBattle = false;
        timerSpeed = 0f;

        //操作杆的显示
        NGUITools.SetActive(rowerN, true);
        NGUITools.SetActive(rowerE, false);
        NGUITools.SetActive(rowerW, false);
        NGUITools.SetActive(rowerS, false);

        //获取资源效果
        m_lookObjectRight = GameObject.Find("LookObjectRight");
        m_lookObjectRightPos = GameObject.Find("LookObjectRightPos");
        m_playHouseRun = (AudioSource)m_player.GetComponent(typeof(AudioSource));

        m_lookObject = GameObject.Find("LookObject");

        bust = GameObject.Find("dust");
        cellSetPlay = (playerCellSet)m_player.GetComponent(typeof(playerCellSet));

        rinEf = m_player.transform.Find("setRunPark").gameObject;//下雨开关
        NGUITools.SetActive(rinEf, false);

        //环境变化播放
        if (ScenesId == 3)
        {
            // GetComponentsInChildren includes bust's own Transform, so index 1 is a descendant.
            // The new smoke takes that child's place, 3 units forward, and the child is then
            // destroyed.
            Transform[] curT = bust.GetComponentsInChildren<Transform>();
            Transform newT = curT[1];
            GameObject gm = YYInstantiate(shuizhaiYan);
            gm.transform.parent = bust.transform;
            gm.transform.localPosition = newT.localPosition;
            gm.transform.Translate(Vector3.forward * 3f);

            NGUITools.SetActive(rinEf, true);
            rainOff = (RiningOffOn)rinEf.GetComponent(typeof(RiningOffOn));

            YYDestroy(newT.gameObject);
        }
        else if (ScenesId == 1)
        {

            // In scene 1 the dust object is replaced by a new effect parented to the player, 0.7
            // units back. The player's cell script and the bust field then point at the new
            // object.
            GameObject gm = YYInstantiate(chibiYan);
            gm.transform.parent = m_player.transform;
            gm.transform.localPosition = bust.transform.localPosition;
            gm.transform.Translate(Vector3.forward * -0.7f);
            cellSetPlay.m_playerDust = gm;

            YYDestroy(bust);
            bust = gm;

        }

        StaterLookObject = GameObject.Find("LookObjectTwo");

        // The best distance and coin count are updated before the counters are zeroed, so a retry
        // keeps the previous run's record.
        if (this.m_distanceRun > this.m_distanceRunBest)
        {
            this.m_distanceRunBest = this.m_distanceRun;

        }
        m_distanceRun = 0.0F;

        m_playerDist = 0.0F;

        if (this.m_coinsCollected > this.m_coinsCollectedBest)
        {
            this.m_coinsCollectedBest = this.m_coinsCollected;
        }

        m_coinsCollected = 0.0F;

        skyF.Camer = m_lookObject.transform;
        ef.Camer = m_player;
        rouEf.Camer = m_player;
        jiuEf.Camer = m_player;
        matiEf.Camer = m_player;
        booksEf.Camer = m_player;

        m_playerReaderWeapons = m_player.transform.Find("player_Weapons").gameObject;
        m_playerReader = m_player.transform.Find("polySurface36").gameObject;
        playerMeshRender = (SkinnedMeshRenderer)m_playerReader.GetComponent(typeof(SkinnedMeshRenderer));
        thisMaterBin = playerMeshRender.sharedMaterials;

        playerMeshWapRender = (SkinnedMeshRenderer)m_playerReaderWeapons.GetComponent(typeof(SkinnedMeshRenderer));
        thisMaterBinWeapon = playerMeshWapRender.sharedMaterials;

        // These four character names have a second body mesh. The same name list is checked again
        // below to enable that mesh, so the two lists must match.
        if (playerName == "diaochan" || playerName == "xiaoqiao" || playerName == "daqiao" || playerName == "caocao")
        {
            m_PlayerReadTwo = m_player.transform.Find("polySurface35").gameObject;
            playerMeshTwoRender = (SkinnedMeshRenderer)m_PlayerReadTwo.GetComponent(typeof(SkinnedMeshRenderer));
            thisMaterBinTwo = playerMeshTwoRender.sharedMaterials;
        }

        kmBrandFountion.receverNumber();

        // Any rag doll left from the previous death is destroyed.
        if (m_playerRagDoll != null)
        {
            GameObject.Destroy(m_playerRagDoll);
        }

        // The collider, gravity and mesh renderers are turned back on for the new player.
        playerCapsule = (CapsuleCollider)m_player.GetComponent(typeof(CapsuleCollider));
        playerCapsule.enabled = true;
        m_player.rigidbody.useGravity = true;
        playerMeshRender.enabled=true;
        playerMeshWapRender.enabled = true;

        if (playerName == "diaochan" || playerName == "xiaoqiao" || playerName == "daqiao" || playerName == "caocao")
        {
            playerMeshTwoRender.enabled = true;
        }

        LoadExp();
    }


    /// <summary>
    /// Spawns the boss 30 units ahead of the player along the previous cell direction and faces it
    /// that way. In scene 3 it also spawns a second boss on the other side of the lane.
    /// </summary>
    private void CreateBoss()
    {
        float DesTwoDes = 0.0f;

        if (ScenesId == 3)
        {
            // In scene 3 the two bosses are pushed 0.6 to either side of the cell's centre line.
            // Elsewhere both positions sit on the centre line.
            DesTwoDes = 0.6f;
        }

        Vector3 bossPosition = m_player.transform.position;

        Vector3 bossThrPosition = m_player.transform.position;

        switch (m_previousCellDirection)
        {
            // Worked case for North: the bosses go to z + 30, at x = cell x + 0.6 and cell x −
            // 0.6. Each direction swaps which side gets + and −. Any direction not listed leaves
            // both bosses at the player's position.
            case enCellDir.North:
                bossPosition.z += 30;
                bossPosition.x = m_playerCell.CellPosition.x + DesTwoDes;

                bossThrPosition.z += 30;
                bossThrPosition.x = m_playerCell.CellPosition.x - DesTwoDes;

                break;
            case enCellDir.South:
                bossPosition.z -= 30;
                bossPosition.x = m_playerCell.CellPosition.x - DesTwoDes;

                bossThrPosition.z -= 30;
                bossThrPosition.x = m_playerCell.CellPosition.x + DesTwoDes;
                break;
            case enCellDir.East:
                bossPosition.x += 30;
                bossPosition.z = m_playerCell.CellPosition.z - DesTwoDes;

                bossThrPosition.x += 30;
                bossThrPosition.z = m_playerCell.CellPosition.z + DesTwoDes;
                break;
            case enCellDir.West:
                bossPosition.x -= 30;
                bossPosition.z = m_playerCell.CellPosition.z + DesTwoDes;

                bossThrPosition.x -= 30;
                bossThrPosition.z = m_playerCell.CellPosition.z - DesTwoDes;
                break;
            default:
                break;
        }

        //创建boss
        if (ScenesId != 3)
        {
            m_Boss = YYInstantiate(m_BossPrefab, bossPosition, Quaternion.identity);
            m_Boss.transform.localScale *= 1.5f;
            bossSet = (BossCliderSet)m_Boss.GetComponent(typeof(BossCliderSet));
            bossSet.isTwoBoss = false;
        }
        else
        {
            // The first boss's BossCliderSet gets a reference to the second boss, and isTwoBoss is
            // set so the boss logic knows there are two.
            m_Boss = YYInstantiate(m_BossPrefab, bossPosition, Quaternion.identity);
            m_Boss.transform.localScale *= 1.5f;
            m_BossTwo = YYInstantiate(m_BossThreeTwo, bossThrPosition, Quaternion.identity);
            bossSet = (BossCliderSet)m_Boss.GetComponent(typeof(BossCliderSet));

            bossSet.ThreeBoss = m_BossTwo;
            bossSet.isTwoBoss = true;

            m_BossTwo.transform.localScale *= 1.5f;
        }

        // The yaw matches the direction of travel: North 0, East 90, South 180, West 270.
        switch (m_previousCellDirection)
        {
            case enCellDir.North:
                //Boss的方向改变
                m_Boss.rigidbody.MoveRotation(Quaternion.Euler(0, 0, 0));
                if (ScenesId == 3)
                {
                    m_BossTwo.rigidbody.MoveRotation(Quaternion.Euler(0, 0, 0));
                }
                break;
            case enCellDir.South:
                //Boss的方向改变
                m_Boss.rigidbody.MoveRotation(Quaternion.Euler(0, 180, 0));
                if (ScenesId == 3)
                {
                    m_BossTwo.rigidbody.MoveRotation(Quaternion.Euler(0, 180, 0));
                }
                break;
            case enCellDir.East:
                //Boss的方向改变
                m_Boss.rigidbody.MoveRotation(Quaternion.Euler(0, 90, 0));
                if (ScenesId == 3)
                {
                    m_BossTwo.rigidbody.MoveRotation(Quaternion.Euler(0, 90, 0));
                }
                break;
            case enCellDir.West:
                //Boss的方向改变
                m_Boss.rigidbody.MoveRotation(Quaternion.Euler(0, 270, 0));
                if (ScenesId == 3)
                {
                    m_BossTwo.rigidbody.MoveRotation(Quaternion.Euler(0, 270, 0));
                }
                break;
            default:
                break;
        }

        m_Boss.animation.Play("run");
        if (ScenesId == 3)
        {
            m_BossTwo.animation.Play("run");

        }

        // Marks the boss as present and resets related state. Twinkle is cleared so the player has
        // time to use a device.
        isStateBoss = true;

        clierHorstKey();

        isTrfficInvincible = false;//允许玩家的角色的动画切换播放

        Twinkle = false;//闪烁时间归零 防止玩家来不及使用装置
    }

    /// <summary>
    /// Sets isBossRunTime and destroys the boss attack object of each cell. An exception ends the
    /// loop silently, and any cells after the failing one keep their objects.
    /// </summary>
    public void DestryBossPorp()
    {
        isBossRunTime = true;
        try
        {
            for (int i = 0; i < m_cells.Count; i++)
            {
                if (m_cells[i].m_BossAttackList != null)
                {
                    YYDestroy(m_cells[i].m_BossAttackList);
                    m_cells[i].m_BossAttackList = null;
                }
            }
        }
        catch
        { }
    }

    /// <summary>
    /// Tells each cell ahead of the player to switch to or from its invincible look. With isOpen
    /// the player's own cell is included. For example, with the player on cell 7, opening affects
    /// 7, 8 and so on, while closing affects 8 onward.
    /// </summary>
    public void CreateChangeInvincible(bool isOpen)
    {
        try
        {
            for (int i = 0; i < m_cells.Count; i++)
            {
                // The player's cell number is parsed again on every pass. A non-numeric name or a
                // missing InvincibleCellScript throws, and the empty catch then stops the
                // remaining cells without notice.
                int ci = Int32.Parse(m_cells[i].CellModel.name);
                int ip = Int32.Parse(m_playerCell.CellModel.name);//发射角色的单元格
                if (ci > ip || (isOpen == true && ci >= ip))
                {
                    if (isOpen)
                    {
                        m_cells[i].CellModel.GetComponent<InvincibleCellScript>().onChangeInvincible(isInvincible);
                    }
                    else
                    {
                        m_cells[i].CellModel.GetComponent<InvincibleCellScript>().onChangeNotInvincible();
                    }

                }
            }
        }
        catch
        {         }
    }

    /// <summary>
    /// Shakes the camera while m_stumble is positive and no view change is running. Once the shake
    /// ends it zeroes m_stumble and may start game control playback.
    /// </summary>
    private void shakeCamera(bool isStartControl)
    {
        //视角的抖动
        if (m_stumble > 0f && (publicLookChange == false))//这句话必须这么些 不能倒置
        {
            // The stumble value drains at 2 per second. For example, 0.5 lasts about 0.25 s.
            m_stumble -= Time.deltaTime * 2f;

            if (m_stumble <= 0f)
            {
                sF.isSmer = false;
            }

            // ismat works as a latch: the first shake frame after it is cleared resets the run
            // speed to the start speed. Invincibility skips the reset.
            if ((isInvincible == false) && (ismat == false))
            {
                ismat = true;
                m_playerRunSpeed = m_playerRunSpeedStart;
                m_playerRunSpeedNow = m_playerRunSpeed;

            }
            if (isStumble)
            {
                // Random.Range(0, 10) with integers returns 0 to 9, so the sign is negative on 6
                // to 9, four chances in ten. Both bounds of the next Range are equal, so the
                // offset is exactly m_stumble × ±0.7.
                float shakeSign = Random.Range(0, 10) > 5 ? -0.7f : 0.7f;
                // isLeft flips on every call, so the shake alternates between the up axis and the
                // left axis from frame to frame.
                if (isLeft)
                {
                    GetCameraObj.transform.Translate(Vector3.up * Random.Range(m_stumble * shakeSign, m_stumble * shakeSign));
                    // sF.isSmer stays off on turn cells and is on for the other cell types while
                    // stumbling.
                    if ((m_playerCell.CellType == enCellType.TurnLeft) || (m_playerCell.CellType == enCellType.TurnRight) || (m_playerCell.CellType == enCellType.TurnLeftAndRight))
                    {
                        sF.isSmer = false;
                    }
                    else
                    {
                        sF.isSmer = true;
                    }

                    isLeft = false;
                }
                else
                {
                    GetCameraObj.transform.Translate(Vector3.left * Random.Range(m_stumble * shakeSign, m_stumble * shakeSign));
                    if ((m_playerCell.CellType == enCellType.TurnLeft) || (m_playerCell.CellType == enCellType.TurnRight) || (m_playerCell.CellType == enCellType.TurnLeftAndRight))
                    {
                        sF.isSmer = false;
                    }
                    else
                    {
                        sF.isSmer = true;
                    }
                    isLeft = true;
                }
            }
            else
            {
                // A softer shake: the range runs from m_stumble × a factor in [-1.5, -1] to
                // m_stumble × a factor in [1, 1.5], so the offset can fall on either side.
                float spell1 = Random.Range(-1.5f, -1f);
                float spell2 = Random.Range(1f, 1.5f);
                if (isLeft)
                {
                    GetCameraObj.transform.Translate(Vector3.up * Random.Range(m_stumble * spell1, m_stumble * spell2));
                    isLeft = false;
                }
                else
                {
                    GetCameraObj.transform.Translate(Vector3.left * Random.Range(m_stumble * spell1, m_stumble * spell2));
                    isLeft = true;

                }
            }
        }
        else
        {
            m_stumble = 0;

            //启动游戏控制
            if (isStartControl == true)
            {
                // Game control playback starts only after a rebirth that used the rebirth option,
                // or during the newbie guide.
                if ((isBeReborn && isOpenUseBeborn) || isNewBieGuide)//重生才出现 播放影片
                {
                    isPlayGameControl = true;
                }
            }
        }
    }
    /// <summary>
    /// 换视图
    /// </summary>
    /// <param name="isStateChange">设置view是否打开</param>
    public void isInvincibleChangeSee(bool isStateChange)
    {
        //启动换视图
        if (isStateChange)
        {
            // When ChangeSeeIn is false, the change is handed to the right look object and the
            // card and look-change flags are raised. Otherwise ChangeSeeLookObject(true) runs
            // instead.
            if (!ChangeSeeIn)
            {
                isInvincibleSeePrint = false;
                m_lookObjectRight.GetComponent<ChangeSeeObjectScripte>().stateChange = true;
                ChangeSeeTrue = false;//开关防止重复启动

                ChangeSeeCard = true;//卡牌设置为真状态
                publicLookChange = true;//恢复角色状态
            }
            else
            {
                ChangeSeeLookObject(true);
            }
        }
        else
        {
            // Closing the view sends the main look object back to its first view and raises the
            // same card and look-change flags.
            m_lookObject.GetComponent<ChangeSeeObjectScripte>().cellBackFristLook = true;
            ChangeSeeTrue = false;//开关防止重复启动

            ChangeSeeCard = true;//卡牌设置为真状态
            publicLookChange = true;//恢复角色状态
        }

    }
    /// <summary>
    /// 获取上下左右的前进方向
    /// </summary>
    private void UpdatePlayDirtion(float touchX, float touchY)
    {
        // Reads a swipe from the press point (oneTouchX, oneTouchY) to the current touch. The
        // dominant axis picks left, right, up or down, and the choice then starts a turn, jump or
        // slide.
        float xMove = 0;
        float yMove = 0;

        bool isFirstJump = false;

        bool isFixBack = false;

        // Movement is measured as a fraction of the screen. A swipe counts once either axis
        // reaches 1.5%, for example 12 px across an 800 px wide screen.
        float xFraction = Mathf.Abs(touchX - oneTouchX) / Screen.width;//多点滑动也不会识别
        float yFraction = Mathf.Abs(touchY - oneTouchY) / Screen.height;//多点滑动也不会识别
        if ((xFraction >= 0.015f) || (yFraction >= 0.015f))
        {
            // The weaker axis is snapped back to the start point, so only the stronger axis can
            // register. On an exact tie both axes are kept.
            if (xFraction > yFraction)//两者最大的赋值归零
            {
                touchY = oneTouchY;
            }
            else if (xFraction < yFraction)
            {
                touchX = oneTouchX;
            }

            // Horizontal movement is ignored while TrunRun or isTurnNow is set, so a turn cannot
            // be queued twice.
            if (oneTouchX > touchX && !TrunRun && !isTurnNow)
            {
                xMove = Mathf.Abs(oneTouchX - touchX);
                isFixBack = true;
            }
            else if (oneTouchX < touchX && !TrunRun && !isTurnNow)
            {
                xMove = Mathf.Abs(touchX - oneTouchX);
            }
            else
            {
                xMove = 0;
            }

            // Unity screen y grows upward, so a larger touchY is a swipe up. A jump needs the
            // resting jump value and no jump in progress. A slide needs the resting jump value and
            // no slide still running.
            if (oneTouchY < touchY && m_playerJump <= -1 && !isPlayerJump)//上滑动
            {
                yMove = Mathf.Abs(touchY - oneTouchY);
                isFirstJump = true;
            }
            else if (oneTouchY > touchY && m_playerJump <= -1 && m_playerSlide <= 0)//下滑动
            {
                yMove = Mathf.Abs(oneTouchY - touchY);
            }
            else
            {
                yMove = 0;
            }


            // Whichever movement is larger wins. Equal movement, including both zero, gives
            // Direction.target, and nothing happens.
            if (yMove > xMove)
            {
                if (isFirstJump)
                {
                    playDirNow = Direction.up;
                }
                else
                {
                    playDirNow = Direction.down;
                }
            }
            else if (yMove < xMove)
            {
                if (isFixBack)
                {
                    playDirNow = Direction.left;
                }
                else
                {
                    playDirNow = Direction.right;
                }
            }
            else
            {
                playDirNow = Direction.target;
            }

            if (playDirNow != Direction.target)
            {
                switch (playDirNow)
                {
                    case Direction.left:
                        {
                            //上次方向是北 这次方向必须为西
                            if (m_previousCellDirection == enCellDir.North)
                            {
                                if ((m_playerCell.CellDirection == enCellDir.West) || (m_playerCell.CellDirection == enCellDir.EastWest) || (m_playerCell.CellDirection == enCellDir.WestEast))
                                {
                                    // isTurnNow blocks further horizontal swipes while it stays
                                    // set. m_playerNextDirection holds the direction to take.
                                    isTurnNow = true;
                                    m_playerNextDirection = enCellDir.West;
                                }
                            }
                            //上次方向是东 这次方向必须为北
                            if (m_previousCellDirection == enCellDir.East)
                            {
                                if ((m_playerCell.CellDirection == enCellDir.North) || (m_playerCell.CellDirection == enCellDir.NorthSouth) || (m_playerCell.CellDirection == enCellDir.SouthNorth))
                                {
                                    isTurnNow = true;
                                    m_playerNextDirection = enCellDir.North;
                                }

                            }
                            //上次方向是南 这次方向必须为东
                            if (m_previousCellDirection == enCellDir.South)
                            {
                                if ((m_playerCell.CellDirection == enCellDir.East) || (m_playerCell.CellDirection == enCellDir.EastWest) || (m_playerCell.CellDirection == enCellDir.WestEast))
                                {
                                    isTurnNow = true;
                                    m_playerNextDirection = enCellDir.East;
                                }
                            }
                            //上次方向是西 这次方向必须为南
                            if (m_previousCellDirection == enCellDir.West)
                            {
                                if ((m_playerCell.CellDirection == enCellDir.South) || (m_playerCell.CellDirection == enCellDir.NorthSouth) || (m_playerCell.CellDirection == enCellDir.SouthNorth))
                                {
                                    isTurnNow = true;
                                    m_playerNextDirection = enCellDir.South;
                                }
                            }
                            break;
                        }

                    case Direction.right:
                        {
                            //上次方向是北 这次方向必须为东
                            if (m_previousCellDirection == enCellDir.North)
                            {
                                if ((m_playerCell.CellDirection == enCellDir.East) || (m_playerCell.CellDirection == enCellDir.EastWest) || (m_playerCell.CellDirection == enCellDir.WestEast))
                                {
                                    isTurnNow = true;
                                    m_playerNextDirection = enCellDir.East;
                                }
                            }
                            //上次方向是东 这次方向必须为南
                            if (m_previousCellDirection == enCellDir.East)
                            {
                                if ((m_playerCell.CellDirection == enCellDir.South) || (m_playerCell.CellDirection == enCellDir.NorthSouth) || (m_playerCell.CellDirection == enCellDir.SouthNorth))
                                {
                                    isTurnNow = true;
                                    m_playerNextDirection = enCellDir.South;
                                }
                            }
                            //上次方向是南 这次方向必须为西
                            if (m_previousCellDirection == enCellDir.South)
                            {
                                if ((m_playerCell.CellDirection == enCellDir.West) || (m_playerCell.CellDirection == enCellDir.EastWest) || (m_playerCell.CellDirection == enCellDir.WestEast))
                                {
                                    isTurnNow = true;
                                    m_playerNextDirection = enCellDir.West;
                                }
                            }
                            //上次方向是西 这次方向必须为北
                            if (m_previousCellDirection == enCellDir.West)
                            {
                                if ((m_playerCell.CellDirection == enCellDir.North) || (m_playerCell.CellDirection == enCellDir.NorthSouth) || (m_playerCell.CellDirection == enCellDir.SouthNorth))
                                {
                                    isTurnNow = true;
                                    m_playerNextDirection = enCellDir.North;
                                }
                            }
                            break;
                        }
                    case Direction.up:
                        {
                            // The running sound is stopped and the jump sound played. m_playerJump
                            // is set to 1, which takes it off the resting value and blocks another
                            // jump or slide.
                            isPlayerJump = true;
                            if (m_playHouseRun.enabled)
                            {
                                m_playHouseRun.Stop();
                            }
                            if (mainSource.enabled && isMen)
                            {
                                mainSource.PlayOneShot(m_jumpAudio, TempRunInfo.SoundVolume);
                            }
                            m_playerJump = 1f;

                            break;
                        }
                    case Direction.down:
                        {
                            //滑行
                            m_player.animation.Play("slide_fake");
                            // The collider shrinks to height 1, centred at 0.5, for the slide.
                            // m_playerSlide is loaded with the slide duration, which blocks
                            // another slide while it is above zero.
                            playerCapsule.height = 1f;
                            playerCapsule.center = new Vector3(0, 0.5f, 0);
                            m_playerSlide = m_playerSal;
                            // battleTime is reset only when no animation is already flagged as
                            // playing.
                            if (!isPlayingAnm)
                            {
                                battleTime = 0f;
                                isPlayingAnm = true;
                            }
                            break;
                        }
                }
            }
        }
    }
}
