/*
 * Builds the runner's track one cell at a time and places pooled coins on the cells.
 * CreateNextCell derives each new cell from the previous one: it steps the position by
 * m_cellSpacing along the previous heading and may switch the theme, add a turn or fork, make a
 * prop item or mark a friend death line. It then links the two cells as neighbours, appends the
 * new one to m_cells and recurses until cellCount reaches m_maxCells or isStopCreate is set. While
 * isNewBieGuide is on, CreateNewBeiGuideCell builds scripted cells keyed by NewBieGuideType
 * instead. CreateCoins lays out six coins per qualifying cell from m_coinCache, where isFree marks
 * reusable entries, and DestroyCoin hands entries back to that pool. Fields such as isChangeTheme,
 * isStopCreate, linkTurnLeft, m_lastTurnDir, soldierNum and laneOffset carry state from one call
 * to the next.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class csTempleRun : MonoBehaviour {

    /// <summary>
    /// Static entry point for releasing a coin object. Objects found in m_coinCache are returned to
    /// the pool through _destroyCoin and stay in the scene for reuse; only objects that are not in
    /// the cache are passed to YYDestroy.
    /// </summary>
    public static void DestroyCoin(GameObject coin)     //销毁具体销毁的坐标
    {
        // Without a live instance there is no pool to search, so the coin object is left untouched
        // rather than destroyed.
        if (m_instance == null)
        {
            return;
        }
        // Linear search by object; the first cache entry holding this GameObject is the one
        // released.
        for (int i = 0; i < m_instance.m_coinCache.Count; ++i)
        {
            if (m_instance.m_coinCache[i].coinCreated == coin)
            {
                m_instance._destroyCoin(m_instance.m_coinCache[i]);
                return;
            }
        }
        // Reached only when the object was not created through the pool.
        YYDestroy(coin);
    }

    /// <summary>
    /// Puts a pooled coin back into a reusable state. Entries that are already free are skipped, so
    /// releasing the same entry twice changes nothing.
    /// </summary>
    void _destroyCoin(CoinInfo coin)
    {
        bool bfindIt = false;
        for (int i = 0; i < m_coinCache.Count; ++i)     //循環便利`m_coinCache`
        {
            CoinInfo tmp = (CoinInfo)m_coinCache[i];
            if (tmp == coin)
            {
                // Only in-use entries need resetting; a free entry is already parked.
                if (!tmp.isFree)
                {
                    // Rewinds the coin's animation to the idle clip so a reused coin does not
                    // resume a pickup or hit animation.
                    tmp.coinCreated.animation.Play("idle");
                    SoliderScript soliderScript = tmp.coinCreated.GetComponent<SoliderScript>();
                    if (soliderScript != null)
                    {
                        // SoliderScript is optional on the coin object; when it is present, its
                        // collider flag is reset before the collider is switched back on.
                        soliderScript.resetColliderFlag();
                    }
					// The CapsuleCollider is re-enabled here so the coin can be hit again once
					// CreateCoins places it.
					tmp.coinCreated.GetComponent<CapsuleCollider>().enabled = true;
                    if (soliderScript != null)
                    {
                        soliderScript.openYingzi();
                    }

                    // Kinematic while parked keeps physics from moving the pooled coin;
                    // CreateCoins turns this off again when it places the coin.
                    tmp.coinCreated.rigidbody.isKinematic = true;

                    // Marks the entry for reuse; CreateCoins takes the first entry with isFree
                    // set.
                    tmp.isFree = true;

                }
                bfindIt = true;
                break;
            }
        }
    }
    
    /// <summary>
    /// Builds one scripted tutorial cell after previous, with its type picked from NewBieGuideType,
    /// then continues the chain through CreateNextCell. NewBieGuideType goes up by one per cell, so
    /// each scripted value affects exactly one cell.
    /// </summary>
    private bool CreateNewBeiGuideCell(stCell previous,int cellInt)
    {
        stCell cell = new stCell(Vector3.zero, enCellDir.North, enCellType.Run);
        Vector3 newPos = previous.CellPosition;
        // This height is overwritten when the direction switch assigns newPos, which carries the
        // previous cell's y; the obstacle steps below set the base height again.
        cell.CellPosition.y = this.m_tileBaseHeightRuin;
        GameObject iTitle = YYGetPrefab(levelName + "/Prefabs/m_ITile");
        // Scene 4 builds tutorial cells with the Bridge theme; every other scene uses Stone.
        if (ScenesId == 4)
        {
            cell.CellTheme = enCellTheme.Bridge;
            iTitle = YYGetPrefab(levelName + "/Prefabs/Bridge_ITile");
        }
        else
        {
            cell.CellTheme = enCellTheme.Stone;
        }
        // Steps one m_cellSpacing along the previous heading; for example, heading North from z =
        // 10 with a spacing of 20 gives z = 30. A composite heading such as EastWest matches no
        // case, so the cell keeps x = z = 0 and the default North heading.
        switch (previous.CellDirection)
        {
            case enCellDir.North:
                newPos.z += m_cellSpacing; cell.CellPosition = newPos;   cell.CellDirection = previous.CellDirection;
                break;
            case enCellDir.South:
                newPos.z -= m_cellSpacing; cell.CellPosition = newPos;   cell.CellDirection = previous.CellDirection;
                break;
            case enCellDir.East:
                newPos.x += m_cellSpacing; cell.CellPosition = newPos;   cell.CellDirection = previous.CellDirection;
                break;
            case enCellDir.West:
                newPos.x -= m_cellSpacing; cell.CellPosition = newPos;   cell.CellDirection = previous.CellDirection;
                break;
        }
        // Steps 7 and 10 force a left turn onto West and a right turn onto North, whatever the
        // previous heading was.
        if (this.NewBieGuideType == 7)
        {
            cell.CellDirection = enCellDir.West; cell.CellType = enCellType.TurnLeft; 
        }
        else if (this.NewBieGuideType == 10)
        {
            cell.CellDirection = enCellDir.North; cell.CellType = enCellType.TurnRight;
        }
        // Links are chosen by the previous cell's heading, not the new one: previous points
        // forward to cell on that side, and cell points back to previous on the opposite side.
        if (previous.CellDirection == enCellDir.North)
        {
            previous.NeighbourN = cell;
            cell.NeighbourS = previous;
        }
        if (previous.CellDirection == enCellDir.South)
        {
            previous.NeighbourS = cell;
            cell.NeighbourN = previous;
        }
        if (previous.CellDirection == enCellDir.East)
        {
            previous.NeighbourE = cell;
            cell.NeighbourW = previous;
        }
        if (previous.CellDirection == enCellDir.West)
        {
            previous.NeighbourW = cell;
            cell.NeighbourE = previous;
        }
        // Scripted obstacle steps: 15 is a jump obstacle, 18 a gap, 23 and 26 both duck obstacles,
        // 31 and 34 right and left ledges; each one resets the cell to the base height. Any other
        // value leaves the type from above, which is Run unless step 7 or 10 made it a turn.
        if (this.NewBieGuideType == 15) {
            cell.CellType = enCellType.JumpObstacle;
            cell.CellPosition.y = this.m_tileBaseHeightRuin;
        } else if (this.NewBieGuideType == 18) {
            cell.CellType = enCellType.JumpGap;
            cell.CellPosition.y = this.m_tileBaseHeightRuin;
        } else if (this.NewBieGuideType == 23)
        {
            cell.CellType = enCellType.DuckObstacle;
            cell.CellPosition.y = this.m_tileBaseHeightRuin;
        }
        else if (this.NewBieGuideType == 26)
        {
            cell.CellType = enCellType.DuckObstacle;
            cell.CellPosition.y = this.m_tileBaseHeightRuin;
        }
        else if (this.NewBieGuideType == 31)
        {
            cell.CellType = enCellType.LedgeRight;
            cell.CellPosition.y = this.m_tileBaseHeightRuin;
        }
        else if (this.NewBieGuideType == 34)
        {
            cell.CellType = enCellType.LedgeLeft;
            cell.CellPosition.y = this.m_tileBaseHeightRuin;
        }
        else if (this.NewBieGuideType == 39) {
            // Step 39 places no obstacle; it sets isStatePlayRedTime and starts the red animation
            // on playNewBloodSee.
            isStatePlayRedTime = true;
            playNewBloodSee.playAnimationRed();
        }
        // Advanced after the cell is chosen, so a call made with the counter at 14 builds a Run
        // cell and the next call, seeing 15, builds the jump obstacle.
        this.NewBieGuideType++;

        //copy And creating the Only cell in the front door 
        cell.isUsing = false;
        m_cells.Add(cell);
        // Recursing through CreateNextCell keeps the m_maxCells and isStopCreate limits; with
        // isNewBieGuide still set, it comes straight back here for the next scripted cell.
        CreateNextCell(cell,cellInt + 1);

        return true;
    }

    /// <summary>
    /// Rolls a float in [0, 100] and succeeds when it is at most percent, so 50 succeeds about half
    /// the time, 100 always succeeds and 0 succeeds only on an exact zero roll.
    /// </summary>
    private bool CheckFlagByPercent(float percent)                          //CheckFlagBy百分比
    {
        float probability = UnityEngine.Random.Range(0f, 100f);
        if (probability <= percent)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Tells whether a cell counts as a hazard for the theme switch in CreateNextCell: gaps, duck
    /// obstacles and both ledge types count, and in scene 1 ChangeTheme cells count too.
    /// JumpObstacle cells are not in the list.
    /// </summary>
    private bool isZhangAi(stCell cell) {
        //---------------------------------------------------------
        if (cell.CellType == enCellType.JumpGap
         || cell.CellType == enCellType.DuckObstacle
         || cell.CellType == enCellType.LedgeLeft
         || cell.CellType == enCellType.LedgeRight) {    //障碍物
            return true;
        }

        //---------------------------------------------------------
        if (ScenesId == 1) {
            if (cell.CellType == enCellType.ChangeTheme) {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Returns the percent of the first entry whose distance is at or below m_distanceRun, so the
    /// list must be sorted by distance from high to low for the highest reached threshold to win.
    /// With entries {1000: 30, 0: 10}, a run of 500 gives 10 and a run of 1200 gives 30. When no
    /// entry is reached it gives 0, which makes CheckFlagByPercent succeed only on a zero roll.
    /// </summary>
    private float GetPercent(List<PercentSetinfo> setinfo)
    {
        for (int i = 0; i < setinfo.Count ; i++)
        {
            if (m_distanceRun >= setinfo[i].distance)
            {
                return setinfo[i].percent;
            }
        }
        return 0f;
    }

    /// <summary>
    /// Same first-reached scan as GetPercent, but returns the whole entry, or null when
    /// m_distanceRun is below every threshold.
    /// </summary>
    private PercentSetinfo GetPercentSet(List<PercentSetinfo> setinfo)          //牵引`PercentSet`设置的Info
    {
        for (int i = 0; i < setinfo.Count; i++)
        {
            if (m_distanceRun >= setinfo[i].distance)
            {
                return setinfo[i];
            }
        }
        return null;
    }


#region Cell赋值创建
    /// <summary>
    /// Creates the cell that follows previous and recurses so the chain keeps growing. It returns
    /// false when a limit stops it or when the tutorial builder takes over, and true after a cell
    /// was added. Theme switches, turns, forks, props and death lines are decided here in that
    /// order, and the choice of one can block the next; for example, a ChangeTheme cell never gets
    /// a turn.
    /// </summary>
    private bool CreateNextCell(stCell previous, int cellCount)
    {
        // Bounds the recursion: cellCount counts the cells built along this chain, and nothing is
        // added once it reaches m_maxCells.
        if (cellCount >= m_maxCells)
        {
            return false;
        }
        // Set after a TurnLeftAndRight fork is placed, so the chain ends at the fork.
        if (isStopCreate)
        {
            return false;
        }

        if (this.isNewBieGuide)
        {
            // The tutorial builder appends its own cell and continues the chain, so false here
            // does not mean nothing was built.
            CreateNewBeiGuideCell(previous, cellCount);
            return false;
        }
 
        stCell cell = new stCell(Vector3.zero, enCellDir.North, enCellType.Run);    //桥数据：位置，方向，平台
        stCell previousCell = previous;                                             //上一个平台数据赋予另一个给
        Vector3 newPos = previousCell.CellPosition;                                 //从上一个平台度取此平台位置
        // Becomes false when this cell is the theme switch itself, which rules out both the
        // change-see marking and a turn on it.
        bool canBeChangeTheme = true;                                               //可以转换主题
        //-------------------------------
        //--------------------------------
        cell.CellTheme = previousCell.CellTheme;
        // A theme switch needs a hazard on the previous cell, a 50% roll, no switch already
        // pending (isChangeTheme == 0) and no invincibility. Setting isChangeTheme to 1 blocks
        // this branch on later calls for as long as it stays 1.
        if (isZhangAi(previousCell) &&
            CheckFlagByPercent(50f) &&
            isChangeTheme == 0 &&
            isInvincible == false) {
            isChangeTheme = 1;
            canBeChangeTheme = false;
            // Flips Stone to Bridge and anything else to Stone; the new cell becomes the
            // ChangeTheme cell that joins the two.
            if (previousCell.CellTheme == enCellTheme.Stone) {
                cell.CellTheme = enCellTheme.Bridge;
            } else {
                cell.CellTheme = enCellTheme.Stone;
            }
            cell.CellType = enCellType.ChangeTheme;
        }

        // Every generated cell sits at the base height, whatever height the previous cell had.
        newPos.y = m_tileBaseHeightRuin;


        // Change-see marking: the first eligible Bridge cell gets one 50% roll. On a miss,
        // isCreateChangeSeeNum stays 1 and later Bridge cells get no roll; on a hit, the cell is
        // marked and isCreateStateChangeSeeCell is set.
        if (isBossBattle == false && isCreateStateChangeSeeCell == false && isCreateChangeSeeNum == 0 && cell.CellTheme == enCellTheme.Bridge && canBeChangeTheme == true)
        {
            this.isCreateChangeSeeNum = 1;
            if (CheckFlagByPercent(50f))
            {
                cell.isChangeSeeLook = true;
                this.isCreateStateChangeSeeCell = true;
                this.isCreateChangeSeeNum = 0;
            }
        }
        else
        {
            // While isCreateStateChangeSeeCell is set, outside a boss battle, each Stone cell is
            // marked as well.
            if (isBossBattle == false && isCreateStateChangeSeeCell == true && cell.CellTheme == enCellTheme.Stone)
            {
                cell.isChangeSeeLook = true;
            }
        }


        #region 好友死亡玩家
        // Picks at most one friend death marker while none is being built. A key qualifies when
        // its friendsDeath distance lies strictly between m_distanceRun + 100 and m_distanceRun +
        // 300; at a run of 400 that means 501 to 699. friendsDeath must parse as an integer,
        // because int.Parse throws otherwise.
        if (this.isShowFriendsDeath && this.isCreateingDeathLine == false)
        {
            // Cleared on each pass so a stale pick is not reused when no key qualifies this time.
            this.friends = null;
            List<WeiBoKey> temp = null;                                         //空
            // Scene 1 reads the twoscene list and scene 2 reads onescene; scenes 3 and 4 read
            // threescene and fourscene. Any other ScenesId finds no keys.
            if (ScenesId == 1)
            {
                if (TempRunInfo.friendsDeathDist.twoscene != null)
                {
                    //TLYJ
                    for (int i = 0; i < TempRunInfo.friendsDeathDist.twoscene.Count; i++)
                    {
                        WeiBoKey key = TempRunInfo.friendsDeathDist.twoscene[i];
                        if (int.Parse(key.friendsDeath) > m_distanceRun + 100f && int.Parse(key.friendsDeath) < m_distanceRun + 300f)
                        {
                            if (temp == null)
                            {
                                temp = new List<WeiBoKey>();
                            }
                            temp.Add(key);
                        }
                    }
                }
            }
            else if (ScenesId == 2)
            {
                if (TempRunInfo.friendsDeathDist.onescene != null)
                {
                    //TLZC
                    for (int i = 0; i < TempRunInfo.friendsDeathDist.onescene.Count; i++)
                    {
                        WeiBoKey key = TempRunInfo.friendsDeathDist.onescene[i];
                        if (int.Parse(key.friendsDeath) > m_distanceRun + 100f && int.Parse(key.friendsDeath) < m_distanceRun + 300f)
                        {
                            if (temp == null)
                            {
                                temp = new List<WeiBoKey>();
                            }
                            temp.Add(key);
                        }
                    }
                }
            } else if(ScenesId == 3){                            //冰雪场景好友的使用
                if (TempRunInfo.friendsDeathDist.threescene != null)
                {
                    for (int i = 0; i < TempRunInfo.friendsDeathDist.threescene.Count; i++)
                    {
                        WeiBoKey key = TempRunInfo.friendsDeathDist.threescene[i];
                        if (int.Parse(key.friendsDeath) > m_distanceRun + 100f && int.Parse(key.friendsDeath) < m_distanceRun + 300f)
                        {
                            if (temp == null)
                            {
                                temp = new List<WeiBoKey>();
                            }
                            temp.Add(key);
                        }
                    }
                }
            } else if(ScenesId == 4) {                              //舞台场景好友使用
                if (TempRunInfo.friendsDeathDist.fourscene != null)
                {
                    for (int i = 0; i < TempRunInfo.friendsDeathDist.fourscene.Count; i++)
                    {
                        WeiBoKey key = TempRunInfo.friendsDeathDist.fourscene[i];
                        if (int.Parse(key.friendsDeath) > m_distanceRun + 100f && int.Parse(key.friendsDeath) < m_distanceRun + 300f)
                        {
                            if (temp == null)
                            {
                                temp = new List<WeiBoKey>();
                            }
                            temp.Add(key);
                        }
                    }
                }
            }


            // Picks one qualifying key at random, marks this cell and sets isCreateingDeathLine,
            // which stops further picks while it stays set.
            if (temp != null && temp.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, temp.Count);
                this.friends = temp[index];
                cell.isShowDeathLine = true;
                this.isCreateingDeathLine = true;
            }
        }
        #endregion

        #region 区块数据缓存
        // Same one-spacing step along the previous heading as the tutorial builder; a composite
        // heading leaves the cell at x = z = 0 heading North.
        switch (previousCell.CellDirection)
        {
            case enCellDir.North:
                newPos.z += m_cellSpacing; cell.CellPosition = newPos; cell.CellDirection = previousCell.CellDirection;  //设置缓存点的位置上下左右更新数据
                break;
            case enCellDir.South:
                newPos.z -= m_cellSpacing; cell.CellPosition = newPos; cell.CellDirection = previousCell.CellDirection;
                break;
            case enCellDir.East:
                newPos.x += m_cellSpacing; cell.CellPosition = newPos; cell.CellDirection = previousCell.CellDirection;
                break;
            case enCellDir.West:
                newPos.x -= m_cellSpacing; cell.CellPosition = newPos; cell.CellDirection = previousCell.CellDirection;
                break;
        }
        #endregion

        #region 设置平台类型
        bool changeDirFinished = false;                                            //如果该平台类型是转换主题，就设置区块完成状态
        // A cell straight after a theme switch gets no turn.
        if (previousCell.CellType == enCellType.ChangeTheme)
        {
            changeDirFinished = true;
        }

        bool isNeedToAddLedge = false;
        // Turns are considered only outside boss battles, on cells that are not theme switches,
        // with fourStone, isCreateITitle and isCreateFoodNowCell all off.
        if (isBossBattle == false &&
            cell.CellType != enCellType.ChangeTheme &&
            fourStone == false &&
            changeDirFinished == false &&
            isCreateITitle == false &&
            this.isCreateFoodNowCell == false)
        {
            //创建转弯
            if (CheckFlagByPercent(GetPercent(m_percentCorner)) && nextCellNumber > 2 && isInvincible == false)
            {
                isNeedToAddLedge = true;
            }
            // When any of these checks fails, the else branch below runs and updates the
            // linkTurnLeft bookkeeping instead.
            if (isNeedToAddLedge && canBeChangeTheme == true && isCreateStateChangeSeeCell == false)
            { 
                // linkTurnLeft is reset to 2 by the else branch, so after a turn-free cell this
                // lowers turnLeftNum by linkTurnLeftHard from stateturnLeftNum.
                if (linkTurnLeft == 2)                                             //判斷LinkTurnLeft的值是否为`2`
                {
                    turnLeftNum = stateturnLeftNum - this.linkTurnLeftHard;
                }

                int type = 0;

                // Integer Random.Range excludes the upper bound: death-line cells draw 0 or 1
                // (left or right turn only), while other cells can also draw 2, the fork.
                if (cell.isShowDeathLine == true)                                  //显示好友死亡的信息
                {
                    type = UnityEngine.Random.Range(0, 2);
                }
                else
                {
                    type = UnityEngine.Random.Range(0, 3);
                }

                // m_lastTurnDir flips sign on each pass, and only a positive direction builds a
                // turn, so turns land on alternate qualifying passes. Starting at 1, the first
                // pass turns and leaves -1, and the next pass builds nothing and leaves 1. A value
                // of 0 stays 0 and gives a turn on each pass.
                float direction = m_lastTurnDir < 0 ? -0.5f : 0.5f;

                m_lastTurnDir *= -1;

                if (direction > 0)
                {
                    // Maps the heading to the heading after the turn. Heading North, left goes
                    // West and right goes East; heading South, left goes East and right goes West;
                    // heading East, left goes North and right goes South.
                    switch (cell.CellDirection)
                    {
                        case enCellDir.North:
                            switch (type)
                            {
                                case 0:
                                    cell.CellDirection = enCellDir.West;
                                    cell.CellType = enCellType.TurnLeft;                            //向左轉
                                    break;
                                case 1:
                                    cell.CellDirection = enCellDir.East;
                                    cell.CellType = enCellType.TurnRight;                           //向右轉
                                    break;
                                case 2:
                                    // In scene 1 a fork is only allowed off the Bridge theme, so a
                                    // type 2 draw on a Bridge cell leaves a plain Run cell.
                                    if (ScenesId == 1)                                              //河流
                                    {
                                        if (cell.CellTheme != enCellTheme.Bridge)
                                        {
                                            cell.CellDirection = enCellDir.EastWest;                //東西
                                            cell.CellType = enCellType.TurnLeftAndRight;            //左右轉
                                            isStopCreate = true;
                                        }
                                    }
                                    else if (ScenesId == 2 || ScenesId == 3 || ScenesId == 4)       //自列場景或冰雪場景
                                    { 
                                        cell.CellDirection = enCellDir.EastWest;
                                        cell.CellType = enCellType.TurnLeftAndRight;
                                        // A fork sets isStopCreate, so the straight chain ends
                                        // here.
                                        isStopCreate = true;
                                    }
                                    break;
                            }
                            break;
                        case enCellDir.South:
                            switch (type)
                            {
                                case 0:
                                    cell.CellDirection = enCellDir.East;
                                    cell.CellType = enCellType.TurnLeft;                            //向左轉
                                    break;
                                case 1:
                                    cell.CellDirection = enCellDir.West;
                                    cell.CellType = enCellType.TurnRight;                           //向右轉
                                    break;
                                case 2:
                                    // Same rule as the North case: scene 1 forks need a non-Bridge
                                    // cell, scenes 2 to 4 always fork, and any other scene or a
                                    // scene 1 Bridge cell stays Run.
                                    if (cell.CellTheme != enCellTheme.Bridge && ScenesId == 1)      //想左右轉河流主題
                                    { 
                                        cell.CellDirection = enCellDir.WestEast;
                                        cell.CellType = enCellType.TurnLeftAndRight;
                                        isStopCreate = true;
                                    }
                                    else if(ScenesId == 2 || ScenesId == 3 || ScenesId == 4)        //自列場景或冰雪場景
                                    {
                                        cell.CellDirection = enCellDir.WestEast;
                                        cell.CellType = enCellType.TurnLeftAndRight;
                                        isStopCreate = true;
                                    }
                                    break;
                            }
                            break;
                        case enCellDir.East:
                            switch (type)
                            {
                                case 0:
                                    cell.CellDirection = enCellDir.North;
                                    cell.CellType = enCellType.TurnLeft;                            //向左轉
                                    break;
                                case 1:
                                    cell.CellDirection = enCellDir.South;
                                    cell.CellType = enCellType.TurnRight;                           //向右轉
                                    break;
                                case 2:   //左右選擇
                                    if (cell.CellTheme != enCellTheme.Bridge && ScenesId == 1)      //向左右轉河流
                                    {
                                        cell.CellDirection = enCellDir.NorthSouth;                  
                                        cell.CellType = enCellType.TurnLeftAndRight;
                                        isStopCreate = true;
                                    }
                                    else if (ScenesId == 2 || ScenesId == 3 || ScenesId == 4)       //自列場景或冰雪場景
                                    {
                                        cell.CellDirection = enCellDir.NorthSouth;
                                        cell.CellType = enCellType.TurnLeftAndRight;
                                        isStopCreate = true;
                                    }
                                    break;
                            }
                            break;
                        // Heading West, type 0 is a right turn onto North and type 1 a left turn
                        // onto South.
                        case enCellDir.West:
                            switch (type)
                            {
                                case 0:
                                    cell.CellDirection = enCellDir.North;
                                    cell.CellType = enCellType.TurnRight;                           //向右轉
                                    break;
                                case 1:
                                    cell.CellDirection = enCellDir.South;
                                    cell.CellType = enCellType.TurnLeft;                            //向左轉
                                    break;
                                case 2:
                                    if (cell.CellTheme != enCellTheme.Bridge && ScenesId == 1)      //向左右轉河流
                                    {
                                        cell.CellDirection = enCellDir.SouthNorth;
                                        cell.CellType = enCellType.TurnLeftAndRight;
                                        isStopCreate = true;
                                    }
                                    else if (ScenesId == 2 || ScenesId == 3 || ScenesId == 4)       //自列場景或冰雪場景
                                    {
                                        cell.CellDirection = enCellDir.SouthNorth;
                                        cell.CellType = enCellType.TurnLeftAndRight;
                                        isStopCreate = true;
                                    }
                                    break;
                            }
                            break;
                    }
                }
            }
            else
            {
                // Reached whenever a turn was not placed here. The counter drops by one, refreshes
                // turnLeftNum when it reaches 0 or below, and is then set back to 2 in each case,
                // so a start value of 2 becomes 1 without a refresh and ends at 2.
                linkTurnLeft--;                                                             //當linkTurnLeft-1操作
                if (linkTurnLeft <= 0)                                                      //判斷linkTurnLeft結果是否為0
                {
                    turnLeftNum = stateturnLeftNum;
                }
                linkTurnLeft = 2;
            }
        }

        // Only plain Run cells become prop items while food is stored, outside boss battles and
        // invincibility. Past m_nextDistanceFoodFinally the prop is forced; before that there is a
        // 5% chance. Each prop uses one from m_foodStored.
        if (cell.CellType == enCellType.Run && m_foodStored > 0 && isBossBattle == false && isInvincible == false)      //當cell.CellType為Run操作
        {
            if (this.m_distanceRun > this.m_nextDistanceFoodFinally)
            {
                cell.CellType = enCellType.PropItem;
                m_foodStored--;
            }
            else if (CheckFlagByPercent(5f))
            {
                cell.CellType = enCellType.PropItem;
                m_foodStored--;
            }
        }

        // previousCell refers to previous, so the links are set on the cell that was passed in, on
        // the side of its heading.
        if (previousCell.CellDirection == enCellDir.North)
        {
            previousCell.NeighbourN = cell;
            cell.NeighbourS = previous;
        }
        if (previousCell.CellDirection == enCellDir.South)
        {
            previousCell.NeighbourS = cell;
            cell.NeighbourN = previous;
        }
        if (previousCell.CellDirection == enCellDir.East)
        {
            previousCell.NeighbourE = cell;
            cell.NeighbourW = previous;
        }
        if (previousCell.CellDirection == enCellDir.West)
        {
            previousCell.NeighbourW = cell;
            cell.NeighbourE = previous;
        }
        #endregion

        //copy And creating the Only cell in the front door 
        cell.isUsing = false;                       //缓存区块正在使用的变量为false表示未使用
        m_cells.Add(cell);                          //设置一个空的平台
        // isCreateFoodNowCell blocked turns for just this one cell and is cleared once the cell is
        // stored.
        if (this.isCreateFoodNowCell)               //判断近期是否出现食物
        {
            this.isCreateFoodNowCell = false;
        }
        // Continues the chain; its result is not used, because the limits checked at the top end
        // the recursion.
        CreateNextCell(cell, cellCount + 1);

        return true;
    }
    #endregion


    /// <summary>
    /// Places six coins on a cell after a 60% roll, which tutorial ledge cells skip. It quits when
    /// any neighbour already holds more than two coins, when the cell is a theme switch, or, during
    /// the tutorial, when the cell is not a ledge. Ledge cells get a fixed sideways offset, Run
    /// cells a row pattern; other types get no coins.
    /// </summary>
    private void CreateCoins(stCell cell)           //具体銅幣出现位置判定方式
    {
        if (CheckFlagByPercent(60f) || (isNewBieGuide && (cell.CellType == enCellType.LedgeLeft || cell.CellType == enCellType.LedgeRight)))
        {
            // Signed cross-track offset for ledges; 1 is the fallback used when the cell is not a
            // ledge.
            float xLanePosition = 1f;               //銅幣出現模式  
            if (cell.NeighbourE != null && cell.NeighbourE.m_coins.Count > 2)       //如果已經有人出現返回
            {
                Debug.Log("Em_coinsCount>2");
                return;
            }
            if (cell.NeighbourW != null && cell.NeighbourW.m_coins.Count > 2)       //如果已经有人出現返回
            {
                Debug.Log("Wm_coinsCount>2");
                return;
            }
            if (cell.NeighbourS != null && cell.NeighbourS.m_coins.Count > 2)       //如果已經有人出現並無法繼續在出現返回
            {
                Debug.Log("Sm_coinsCount>2");
                return;
            }
            if (cell.NeighbourN != null && cell.NeighbourN.m_coins.Count > 2)       //如果已經有人出現返回
            {
                Debug.Log("Nm_coinsCount>2");
                return;
            }
            if (cell.CellType == enCellType.ChangeTheme)                            //設置為一個換主題並出現類型
            {
                Debug.Log("ENCELLTYPE = ChangeTheme");
                return;
            }

            if (isNewBieGuide)
            {
                if (cell.CellType == enCellType.LedgeLeft || cell.CellType == enCellType.LedgeRight)
                {
                }
                else
                {
                    return;
                }
            }
                
            if (cell.CellType == enCellType.LedgeLeft || cell.CellType == enCellType.LedgeRight)
            {

                // Picks the side from ledge type and heading: ±3.8, scaled by 0.3 below to ±1.14
                // on the cross axis. For example, LedgeLeft heading North gives x + 1.14, and
                // LedgeRight heading North gives x − 1.14.
                if (cell.CellType == enCellType.LedgeLeft && cell.CellDirection == enCellDir.North)
                {
                    xLanePosition = 3.8f;
                }
                if (cell.CellType == enCellType.LedgeLeft && cell.CellDirection == enCellDir.South)
                {
                    xLanePosition = -3.8f;
                }
                if (cell.CellType == enCellType.LedgeRight && cell.CellDirection == enCellDir.North)
                {
                    xLanePosition = -3.8f;
                }
                if (cell.CellType == enCellType.LedgeRight && cell.CellDirection == enCellDir.South)
                {
                    xLanePosition = 3.8f;
                }
                if (cell.CellType == enCellType.LedgeLeft && cell.CellDirection == enCellDir.East)
                {
                    xLanePosition = -3.8f;
                }
                if (cell.CellType == enCellType.LedgeLeft && cell.CellDirection == enCellDir.West)
                {
                    xLanePosition = 3.8f;
                }
                if (cell.CellType == enCellType.LedgeRight && cell.CellDirection == enCellDir.East)
                {
                    xLanePosition = 3.8f;
                }
                if (cell.CellType == enCellType.LedgeRight && cell.CellDirection == enCellDir.West)
                {
                    xLanePosition = -3.8f;
                }
            }else if(cell.m_coins.Count==0)
            {
                // Integer range 0 to 3 picks one of four patterns: left, middle, right or the
                // zig-zag spikLine.
                int soliderType = UnityEngine.Random.Range(0, 4);       //0左//1中//2右
                if (isInvincible)
                {
                    // Invincibility forces the middle pattern.
                    soliderType = 1;
                }
                switch (soliderType)
                {
                    case 0:
                        m_soliderType = soliderPosType.left;
                        break;
                    case 1:
                        m_soliderType = soliderPosType.middle;
                        break;
                    case 2:
                        m_soliderType = soliderPosType.Right;
                        break;
                    case 3:
                        m_soliderType = soliderPosType.spikLine;
                        break;
                }
            }

            // Only ledge and Run cells get coins; other types that passed the checks above leave
            // here without placing any.
            if (cell.CellType == enCellType.LedgeLeft || cell.CellType == enCellType.LedgeRight || cell.CellType == enCellType.Run)
            {
                // Ledges move the whole row sideways through laneOffset, on x for north or south
                // headings and on z for east or west headings; Run cells use the per-coin pattern
                // offsets instead.
                if (cell.m_coins.Count >= 0 && cell.CellType != enCellType.Run)
                {
                    if (cell.CellDirection == enCellDir.North || cell.CellDirection == enCellDir.South)
                    {
                        this.laneOffset.x = xLanePosition * 0.3f;
                    }
                    if (cell.CellDirection == enCellDir.East || cell.CellDirection == enCellDir.West)
                    {
                        this.laneOffset.z = xLanePosition * 0.3f;
                    }
                }

                // Cells not yet in use get no coins.
                if (cell.isUsing == false)
                {
                    return;
                }
                // The cell model's name must be numeric, because int.Parse throws otherwise;
                // models named below 2 get no coins.
                if (int.Parse(cell.CellModel.name) < 2)
                {
                    //臨測試不顯示
                    return;
                }
                // Coin height depends on theme and scene: Stone adds 0, 0.08 or 0.24 to
                // m_coinHeight for scenes 1, 2 and 3 or 4, and Bridge adds 1.35, 3.09 or 3.12. Any
                // other scene keeps the cell's own y.
                Vector3 coinPos = cell.CellPosition;
                if (cell.CellTheme == enCellTheme.Stone)
                {
                    if (this.ScenesId == 1)                     //河流
                    {
                        coinPos.y = this.m_coinHeight;
                    }
                    else if (this.ScenesId == 2)                //自列
                    {
                        coinPos.y = this.m_coinHeight + 0.08f;
                    }
                    else if (this.ScenesId == 3 || this.ScenesId == 4)        //雪冰-舞台
                    {
                        coinPos.y = this.m_coinHeight + 0.24f;
                    }
                }
                else
                {
                    if (this.ScenesId == 1)
                    {
                        coinPos.y = this.m_coinHeight + 1.35f;
                    }
                    else if (this.ScenesId == 2)
                    {
                        coinPos.y = this.m_coinHeight + 3.09f;
                    }
                    else if (this.ScenesId == 3 || this.ScenesId == 4)
                    {
                        coinPos.y = this.m_coinHeight + 3.12f;
                    }
                }                  //桥


       

                // repeat switches halfway through, so coins 3 to 5 use the second half of the
                // spikLine layout.
                bool repeat = false;
                for (int i = 0; i < 6; i++)
                {
                    Vector3 soliderPos = coinPos;               //銅元安置
                    // With soldierNum at 0.4 on entry, as the reset after the loop leaves it, the
                    // six coins use 0.5 to 1.0. With a spacing of 20, Add steps from −7 through
                    // −4.4, −1.8, 0.8 and 3.4 to 6, so the row runs along the cell about its
                    // centre.
                    this.soldierNum = this.soldierNum + 0.1f;    //黑銅幣數值
                    float Add = (this.soldierNum * m_cellSpacing * 1.3f) - m_cellSpacing;   //執行添加值
                    float rotation = 0;
                    if (i == 3)
                    {
                        repeat = !repeat;
                    }
                    // Each heading moves coins along its own axis and sets a base facing: North
                    // 180, South 0, East 270 and West 90 degrees.
                    switch (cell.CellDirection)
                    {
                        case enCellDir.North:
                            soliderPos.z += Add;
                            rotation = 180f; if (cell.CellType == enCellType.Run)
                            {
                                // In the lateral offsets, n is the number of coins already on the
                                // cell. Left starts at +1.6 and moves by −0.4 per coin, so n = 0
                                // gives +1.2 and n = 5 gives −0.8; Right mirrors it.
                                switch (m_soliderType)
                                {
                                    case soliderPosType.left:
                                        soliderPos.x += 1.6f;
                                        soliderPos.x -= 0.8f * ((cell.m_coins.Count + 1) * 0.5f);
                                        break;
                                    case soliderPosType.middle:
                                        // randomSoliderType is drawn only for a cell's first coin,
                                        // so the whole middle row sits in one lane: +0.9, the
                                        // centre or −0.9.
                                        if (cell.m_coins.Count == 0)
                                        { 
                                            this.randomSoliderType =  UnityEngine.Random.Range(0,3);
                                        }
                                        switch (this.randomSoliderType)
                                        {
                                            case 0:
                                                soliderPos.x += 0.9f;
                                                break;
                                            case 1:
                                                soliderPos.x = cell.CellPosition.x;
                                                break;
                                            case 2:
                                                soliderPos.x -= 0.9f;
                                                break;
                                        }
                                        break;
                                    case soliderPosType.Right:
                                        soliderPos.x -= 1.6f;
                                        soliderPos.x += 0.8f * ((cell.m_coins.Count + 1) * 0.5f);
                                        break;
                                    case soliderPosType.spikLine:
                                        // For the first three coins, spikLine gives −1.5 + 0.96 ×
                                        // (n + 1): −0.54, 0.42 and 1.38. The last three use fixed
                                        // values, 1.38, 0.22 and −0.66, so the row zig-zags across
                                        // the track.
                                        if (!repeat)
                                        {
                                            soliderPos.x -= 1.5f;
                                            soliderPos.x += 0.8f * ((cell.m_coins.Count + 1) * 1.2f);
                                        }
                                        else
                                        {
                                            if (cell.m_coins.Count == 3)
                                            {
                                                soliderPos.x -= 1.5f;
                                                soliderPos.x += 0.8f * 3.6f;

                                            }
                                            else if (cell.m_coins.Count == 4)
                                            {
                                                soliderPos.x += 1.5f;
                                                soliderPos.x -=  0.8f * 1.6f;
                                            }
                                            else if (cell.m_coins.Count == 5)
                                            {
                                                soliderPos.x += 1.5f;
                                                soliderPos.x -= 0.8f * 2.7f;
                                            }
                                        }
                                        break;
                                }
                            }
                            break;
                        case enCellDir.South:
                            soliderPos.z -= Add;
                            rotation = 0f; if (cell.CellType == enCellType.Run)
                            {

                                // Same patterns as North, with the sideways signs flipped for the
                                // opposite heading.
                                switch (m_soliderType)
                                {
                                    case soliderPosType.left:
                                        soliderPos.x -= 1.6f;
                                        soliderPos.x += 0.8f * ((cell.m_coins.Count + 1) * 0.5f);
                                        break;
                                    case soliderPosType.middle:
                                        if (cell.m_coins.Count == 0) {
                                            this.randomSoliderType = UnityEngine.Random.Range(0, 3);
                                        }
                                        switch (this.randomSoliderType)
                                        {
                                            case 0:
                                                soliderPos.x += 0.9f;
                                                break;
                                            case 1:
                                                soliderPos.x = cell.CellPosition.x;
                                                break;
                                            case 2:
                                                soliderPos.x -= 0.9f;
                                                break;
                                        }
                                        break;
                                    case soliderPosType.Right:
                                        soliderPos.x += 1.6f;
                                        soliderPos.x -= 0.8f*((cell.m_coins.Count +1) *0.5f);
                                        break;
                                    case soliderPosType.spikLine:
                                        if (!repeat)
                                        {
                                            soliderPos.x -= 1.5f;
                                            soliderPos.x += 0.8f * ((cell.m_coins.Count + 1) * 1.2f);
                                        }
                                        else
                                        {
                                            if (cell.m_coins.Count == 3)
                                            {
                                                soliderPos.x -= 1.5f;
                                                soliderPos.x += 0.8f * 3.6f;

                                            }
                                            else if (cell.m_coins.Count == 4)
                                            {
                                                soliderPos.x += 1.5f;
                                                soliderPos.x -= 0.8f * 1.6f;
                                            }
                                            else if (cell.m_coins.Count == 5)
                                            {
                                                soliderPos.x += 1.5f;
                                                soliderPos.x -= 0.8f * 2.7f;
                                            }
                                        }
                                        break;
                                }
                            }
                            break;
                        case enCellDir.East:
                            soliderPos.x += Add;
                            rotation = 270f; if (cell.CellType == enCellType.Run)
                            {
                                // East and West headings put the sideways offsets on z instead of
                                // x, again with mirrored signs.
                                switch (m_soliderType)
                                {
                                    case soliderPosType.left:
                                        soliderPos.z -= 1.6f;
                                        soliderPos.z += 0.8f * ((cell.m_coins.Count + 1) * 0.5f);
                                        break;
                                    case soliderPosType.middle:
                                         if (cell.m_coins.Count == 0) {
                                            this.randomSoliderType = UnityEngine.Random.Range(0, 3);
                                        }
                                        switch (this.randomSoliderType)
                                        {
                                            case 0:
                                                soliderPos.z += 0.9f;
                                                break;
                                            case 1:
                                                soliderPos.z = cell.CellPosition.z;
                                                break;
                                            case 2:
                                                soliderPos.z -= 0.9f;
                                                break;
                                        }
                                        break;
                                    case soliderPosType.Right:
                                        soliderPos.z += 1.6f;
                                        soliderPos.z -= 0.8f * ((cell.m_coins.Count + 1) * 0.5f);
                                        break;
                                    case soliderPosType.spikLine:
                                        if (!repeat)
                                        {
                                            soliderPos.z -= 1.5f;
                                            soliderPos.z += 0.8f * ((cell.m_coins.Count + 1) * 1.2f);
                                        }
                                        else
                                        {
                                            if (cell.m_coins.Count == 3)
                                            {
                                                soliderPos.z -= 1.5f;
                                                soliderPos.z += 0.8f * 3.6f;

                                            }
                                            else if (cell.m_coins.Count == 4)
                                            {
                                                soliderPos.z += 1.5f;
                                                soliderPos.z -= 0.8f * 1.6f;
                                            }
                                            else if (cell.m_coins.Count == 5)
                                            {
                                                soliderPos.z += 1.5f;
                                                soliderPos.z -= 0.8f * 2.7f;
                                            }
                                        }
                                        break;
                                }
                            }
                            break;
                        case enCellDir.West:
                             soliderPos.x -= Add;
                             rotation = 90f; if (cell.CellType == enCellType.Run)
                            {
                                switch (m_soliderType)
                                {
                                    case soliderPosType.left:
                                        soliderPos.z += 1.6f;
                                        soliderPos.z -= 0.8f * ((cell.m_coins.Count + 1) * 0.5f);
                                        break;
                                    case soliderPosType.middle:
                                        if (cell.m_coins.Count == 0) {
                                            this.randomSoliderType = UnityEngine.Random.Range(0, 3);
                                        }
                                        switch (this.randomSoliderType)
                                        {
                                            case 0:
                                                soliderPos.z += 0.9f;
                                                break;
                                            case 1:
                                                soliderPos.z = cell.CellPosition.z;
                                                break;
                                            case 2:
                                                soliderPos.z -= 0.9f;
                                                break;
                                        }
                                        break;
                                    case soliderPosType.Right:
                                        soliderPos.z -= 1.6f;
                                        soliderPos.z += 0.8f * ((cell.m_coins.Count + 1) * 0.5f);
                                        break;
                                    case soliderPosType.spikLine:
                                        if (!repeat)
                                        {
                                            soliderPos.z -= 1.5f;
                                            soliderPos.z += 0.8f * ((cell.m_coins.Count + 1) * 1.2f);
                                        }
                                        else
                                        {
                                            if (cell.m_coins.Count == 3)
                                            {
                                                soliderPos.z -= 1.5f;
                                                soliderPos.z += 0.8f * 3.6f;

                                            }
                                            else if (cell.m_coins.Count == 4)
                                            {
                                                soliderPos.z += 1.5f;
                                                soliderPos.z -= 0.8f * 1.6f;
                                            }
                                            else if (cell.m_coins.Count == 5)
                                            {
                                                soliderPos.z += 1.5f;
                                                soliderPos.z -= 0.8f * 2.7f;
                                            }
                                        }
                                        break;
                                }
                            }
                            break;
                    }
                    float ro = 0f;

                    // Integer Range 0 to 9 exceeds 5 for draws 6 to 9, so about 40% of coins tilt
                    // +25 degrees and the rest −25 degrees.
                    if (UnityEngine.Random.Range(0, 10) > 5)
                    {
                        ro = 25f;
                    }
                    else {
                        ro = -25f;
                    }

                    Vector3 createCoinPos = soliderPos + laneOffset;
                    Quaternion createCoinQ = Quaternion.Euler(0, rotation + ro, 0);
                    CoinInfo tmpCoin = null;
                    // Reuses the first free pooled coin and claims it at once, so later coins in
                    // the same loop cannot take the same entry.
                    for (int tmpCoinIndex = 0; tmpCoinIndex < m_coinCache.Count; tmpCoinIndex++)
                    {
                        CoinInfo tmpCoinInfo = m_coinCache[tmpCoinIndex];
                        if (tmpCoinInfo.isFree)
                        {
                            tmpCoin = tmpCoinInfo;
                            tmpCoinInfo.isFree = false;
                            break;
                        }
                    }
                    // When the pool has no free entry, a new coin is created far below the track,
                    // named from the current cache size, kept kinematic until placed and added to
                    // the pool.
                    if (tmpCoin == null)
                    {
                        CoinInfo tmpCoinInfo = new CoinInfo();
                        tmpCoinInfo.coinCreated = YYInstantiate(YYGetPrefab("public/Prefabs/m_GoldCoin"), new Vector3(0f, -9999f, 0f), Quaternion.identity);
                        tmpCoinInfo.coinCreated.name = "GOLD" + m_coinCache.Count;
                        tmpCoinInfo.coinCreated.rigidbody.isKinematic = true;
                        m_coinCache.Add(tmpCoinInfo);
                        tmpCoin = tmpCoinInfo;
                        tmpCoinInfo.isFree = false;
                    }
                    tmpCoin.coinCreated.transform.position = createCoinPos;
                    tmpCoin.coinCreated.transform.rotation = createCoinQ;
                    // Placed coins go non-kinematic so physics acts on them; _destroyCoin sets
                    // kinematic again when the coin goes back to the pool.
                    tmpCoin.coinCreated.rigidbody.isKinematic = false;

                    // The cell keeps its coins, which sets n for the next coin's offset and the
                    // more-than-two test that neighbouring cells run.
                    cell.m_coins.Add(tmpCoin);
                }
                // Restores the values the next row starts from: soldierNum 0.4 for the along-track
                // spread, and laneOffset back to zero so one ledge's shift does not carry into the
                // next cell.
                this.soldierNum = 0.4f;
                this.m_soliderPosLeft = 0f;
                laneOffset = Vector3.zero;
            }
        }
    }
}
